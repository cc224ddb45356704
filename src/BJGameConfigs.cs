using UnityEngine;

/// <summary>
/// Where things sit at the table, by seat: 0 is the banker at the top, 1 to 5 the players from the
/// banker's left (the right of the screen, as the turn light turns) round to its right. UI places
/// are pixels of the game panel, origin at its centre; the hand-type animations of the 3D layer use
/// its world units, 1 for 66.7 pixels, in front of the table at z -2.
/// </summary>
public static class BJGameConfigs
{
    /// <summary>
    /// How far a seat's chips spread around its bet spot, each way.
    /// </summary>
    public static float betWidth = 20f;
    public static float betHeight = 12f;

    const float PIXELS_PER_UNIT = 66.7f;

    // Seats -1 (a player without a seat: the table's centre), 0 (banker), 1 to 5.
    static readonly Vector3[] seatPos = {
        new Vector3(0, 40, 0), new Vector3(0, 215, 0), new Vector3(445, 20, 0), new Vector3(255, -170, 0),
        new Vector3(0, -225, 0), new Vector3(-255, -170, 0), new Vector3(-445, 20, 0) };

    // The cards lie between a seat and the table's centre, the chips between the seat and its cards.
    static readonly Vector3[] pokerSetPos = {
        new Vector3(0, 100, 0), new Vector3(300, 95, 0), new Vector3(150, -35, 0),
        new Vector3(0, -75, 0), new Vector3(-150, -35, 0), new Vector3(-300, 95, 0) };
    static readonly Vector3[] betPos = {
        new Vector3(0, 160, 0), new Vector3(350, 25, 0), new Vector3(182, -110, 0),
        new Vector3(0, -150, 0), new Vector3(-182, -110, 0), new Vector3(-350, 25, 0) };

    // The OK button sits beside the bet spot, on the side of the table's centre line.
    static readonly Vector3[] sureBetButtonPos = {
        new Vector3(90, 160, 0), new Vector3(280, 25, 0), new Vector3(112, -110, 0),
        new Vector3(70, -150, 0), new Vector3(-112, -110, 0), new Vector3(-280, 25, 0) };

    // The knight turns towards the table's centre.
    static readonly float[] blackjackYaw = { 0, -30, -15, 0, 15, 30 };

    public static Vector3 getSeatPos(int seat)
    {
        return seatPos[seat + 1];
    }

    /// <summary>
    /// The sit-down button takes the empty seat's place.
    /// </summary>
    public static Vector3 getSitButtonPos(int seat)
    {
        return seatPos[seat + 1];
    }

    public static Vector3 getPokerSetPos(int seat)
    {
        return pokerSetPos[seat];
    }

    /// <summary>
    /// Bet spot 0 is the banker's chip tray.
    /// </summary>
    public static Vector3 getBetPos(int seat)
    {
        return betPos[seat];
    }

    public static Vector3 getSureBetButtonPos(int seat)
    {
        return sureBetButtonPos[seat];
    }

    public static Vector3 getExplosionkPos(int seat)
    {
        return overCards(seat, 0);
    }

    public static Vector3 getFiveDragonPos(int seat)
    {
        return overCards(seat, 0.4f);
    }

    public static Vector3 getBlackjackPos(int seat)
    {
        return overCards(seat, 0.6f);
    }

    public static Vector3 getBlackjackRot(int seat)
    {
        return new Vector3(0, blackjackYaw[seat], 0);
    }

    /// <summary>
    /// The place of a seat's cards in the 3D layer, raised by up units.
    /// </summary>
    static Vector3 overCards(int seat, float up)
    {
        Vector3 p = pokerSetPos[seat] / PIXELS_PER_UNIT;
        return new Vector3(p.x, p.y + up, -2);
    }
}
