using System.Collections.Generic;
using Cyrador.Game;

/// <summary>
/// Whether the player's chips let them into a room of the hall: at least the room's minimum, and at
/// most its maximum unless that is 0 (no upper limit).
/// </summary>
public static class TabelInfoScript
{
    public static bool canEnter(int index)
    {
        return canEnter(HallInfo.instance.roomlist, index);
    }

    public static bool canBaccEnter(int index)
    {
        return canEnter(HallInfo.instance.baccRoomlist, index);
    }

    public static bool canRouEnter(int index)
    {
        return canEnter(HallInfo.instance.rouRoomlist, index);
    }

    /// <summary>
    /// The bust-the-dealer rooms are blackjack rooms of the same list.
    /// </summary>
    public static bool canBastEnter(int index)
    {
        return canEnter(HallInfo.instance.roomlist, index);
    }

    static bool canEnter(List<RoomInfo> rooms, int index)
    {
        RoomInfo room = rooms[index];
        long chip = HallInfo.instance.player.chip;
        return chip >= room.minBringChip && (room.maxBringChip == 0 || chip <= room.maxBringChip);
    }
}
