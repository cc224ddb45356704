namespace Cyrador.Game
{
    /// <summary>
    /// Data of the hall's hot rooms, read and set by Lua through HallInfo.pointInfo.
    /// </summary>
    public class HallHotPointInfo : obtarix.framework.data.DependencyObject
    {
    }
}
