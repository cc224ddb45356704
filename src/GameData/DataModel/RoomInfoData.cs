namespace GameData.DataModel
{
    /// <summary>
    /// Room kinds, in the order of the hall's room list.
    /// </summary>
    public class RoomInfoData
    {
        public enum RoomType
        {
            SINGLE_ROOM,
            MULTIPLE_ROOM,
            STEEL_ROOM,
            SOLO_ROOM
        }
    }
}
