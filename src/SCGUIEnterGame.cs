/// <summary>
/// The room kind the player is entering from the hall (the room button's index less one).
/// </summary>
public class SCGUIEnterGame
{
    public static int roomtype;
}
