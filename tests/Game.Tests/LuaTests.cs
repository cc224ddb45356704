/*
 * Runs Lua chunks through LuaSvr against live C# objects. The chunks read and write HallInfo
 * members through its wrapper, get the same player object back, and add listeners to Unity events.
 * The tests also check that a wrong-typed write raises a Lua error and leaves the C# value as it
 * was.
 */
using System;
using Cyrador.Game;
using SLua;
using UnityEngine.UI;
using Xunit;

public class LuaTests
{
    [Fact]
    public void LuaChunkReadsAndWritesHallInfoThroughItsWrapper()
    {
        HallInfo hall = HallInfo.instance;
        hall.mailnum = 3;

        // doString returns the chunk's return value, so player must be the same object as
        // hall.player.
        object player = new LuaSvr().doString(
            "local h = Cyrador.Game.HallInfo.instance\n" +
            "h.mailnum = h.mailnum + 1\n" +
            "return h.player");

        Assert.Equal(4, hall.mailnum);
        Assert.Same(hall.player, player);
    }

    [Fact]
    public void WrongTypedWriteIsALuaErrorAtTheScriptLineAndKeepsTheValue()
    {
        HallInfo.instance.mailnum = 5;

        var e = Assert.Throws<Exception>(() => new LuaSvr().doString("\nCyrador.Game.HallInfo.instance.mailnum = 'many'"));

        Assert.StartsWith("[string \"chunk\"]:2: bad argument #2 (number expected, got string)", e.Message);
        Assert.Equal(5, HallInfo.instance.mailnum);
    }

    [Fact]
    public void LuaListenerAddedToUnityEventBoolIsCalledByInvoke()
    {
        var svr = new LuaSvr();
        var onValueChanged = new Toggle.ToggleEvent();
        // Puts the C# event into the Lua globals as ev.
        svr.luaState["ev"] = onValueChanged;
        svr.doString("ev:AddListener(function(on) Cyrador.Game.HallInfo.instance.isChatLogin = on end)");
        HallInfo.instance.isChatLogin = false;

        // Invoke calls the Lua function with true, which sets isChatLogin.
        onValueChanged.Invoke(true);

        Assert.True(HallInfo.instance.isChatLogin);
    }

    [Fact]
    public void ObjectsWithoutAWrapperGetTheirMembersAndARemovedListenerIsNotCalled()
    {
        var svr = new LuaSvr();
        var toggle = new UnityEngine.GameObject().AddComponent<Toggle>();
        svr.luaState["toggle"] = toggle;
        // The first 22 characters of ToString are "Cyrador.Game.HallInfo:". The "Ann" change
        // reaches f, the "Bob" change after removal does not, and the toggle listener adds the
        // value and the current nickname.
        svr.doString(@"
            local hi = Cyrador.Game.HallInfo.instance
            seen = hi:ToString():sub(1, 22)
            local function f(e) seen = seen .. ' ' .. e.newValue end
            hi.player:addEventListener('nickname', f)
            hi.player.nickname = 'Ann'
            hi.player:removeEventListener('nickname', f)
            hi.player.nickname = 'Bob'
            toggle.onValueChanged:AddListener(function(on) seen = seen .. ' ' .. tostring(on) .. ' ' .. hi.player.nickname end)");

        toggle.isOn = true;

        Assert.Equal("Cyrador.Game.HallInfo: Ann true Bob", svr.luaState["seen"]);
    }
}
