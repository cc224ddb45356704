/*
 * Tests the data classes without scenes: Player's change events and fromObject, RoomInfo's copy of
 * decoded JSON, the little- and big-endian converters, and HallInfo's clock. The assembly-wide
 * attribute turns off parallel test runs, because the test classes share statics such as
 * HallInfo.instance and the Engine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Cyrador.Game;
using obtarix.framework.Conversion;
using obtarix.framework.data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataTests
{
    [Fact]
    public void PropertyChangeReachesListenersWithOldAndNewValue()
    {
        var player = new Player();
        var seen = new List<DependencyPropertyChangeEvent>();
        EventCallback listener = e => seen.Add(e);
        player.addEventListener("change", listener);

        // Two changes reach the listener. The change after removeEventListener does not, so seen
        // holds exactly two events.
        player.level = 5;
        player.level = 7;
        player.removeEventListener("change", listener);
        player.level = 9;

        Assert.Equal(2, seen.Count);
        Assert.Equal("level", seen[1].key);
        Assert.Equal(5, seen[1].oldValue);
        Assert.Equal(7, seen[1].newValue);
        Assert.Same(player, seen[1].currentTarget);
    }

    [Fact]
    public void FromObjectCopiesServerDataIntoPlayer()
    {
        var player = new Player();
        // The unknown key is ignored, and both "%20" and "+" in the nickname decode to spaces.
        player.fromObject(MiniJSON.jsonDecode(
            "{\"uid\":12,\"nickname\":\"Ann%20B+C\",\"golds\":1500,\"stones\":7,\"blackjack\":3,\"fivedragon\":2,\"vip\":9,\"unknown\":1}"));

        Assert.Equal(12, player.uid);
        Assert.Equal("Ann B C", player.nickname);
        Assert.Equal(1500L, player.golds);
        // The stones value is copied into gem, and salayNum stays 0 because the JSON has no value
        // for it.
        Assert.Equal(7, player.gem);
        Assert.Equal(3, player.blackjack);
        Assert.Equal(2, player.fivedragon);
        Assert.Equal(0, player.salayNum);
        Assert.Equal(6, player.vip);
    }

    [Fact]
    public void FromObjectCopiesServerDataIntoRoomInfo()
    {
        var room = new RoomInfo();
        // A new RoomInfo prints an empty id.
        Assert.Contains("id=,", room.ToString());

        room.fromObject(MiniJSON.jsonDecode("{\"id\":\"10101\",\"roomtype\":1,\"coinsListStr\":\"100|500\",\"onlineNum\":-3,\"in_limit\":2000}"));
        // coinsListStr is only split into coinsList by handleCoinsList, so it must be called after
        // fromObject.
        room.handleCoinsList();

        Assert.Equal("10101", room.id);
        Assert.Equal(1, room.roomtype);
        Assert.Equal(new List<int> { 100, 500 }, room.coinsList);
        // A negative onlineNum from the server is stored as 0.
        Assert.Equal(0, room.onlineNum);
        Assert.Equal(2000L, room.in_limit);
    }

    [Fact]
    public void EndianConvertersRoundTripInOppositeByteOrder()
    {
        EndianBitConverter little = new LittleEndianBitConverter(), big = new BigEndianBitConverter();

        Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, little.GetBytes(0x12345678));
        Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, big.GetBytes(0x12345678));
        Assert.Equal(0x12345678, little.ToInt32(little.GetBytes(0x12345678), 0));
        Assert.Equal(-5L, big.ToInt64(big.GetBytes(-5L), 0));
        // Two 0xFF bytes read as a 16-bit value give -1, whatever the byte order.
        Assert.Equal((short)-1, little.ToInt16(new byte[] { 0xFF, 0xFF }, 0));
    }

    [Fact]
    public void HallInfoSystimeAdvancesWithTheClock()
    {
        // Constructing a HallInfo makes it HallInfo.instance.
        var hall = new HallInfo();
        Assert.Same(hall, HallInfo.instance);
        Assert.Equal(string.Empty, hall.sysboard);

        // systime keeps counting from the set value: after 1000 and a 1.1 s sleep it reads 1001.
        // The range allows 1002 for scheduling delay.
        hall.systime = 1000;
        Thread.Sleep(1100);

        Assert.InRange(hall.systime, 1001, 1002);
    }
}
