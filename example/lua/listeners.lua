-- Members by reflection and Lua listeners, as `dotnet run --project example -- Table` runs it with
-- `lua example/lua/listeners.lua`, then clicks on Canvas/GamePanel/LottoPanel2 (the toggle it adds there).
local hi = Cyrador.Game.HallInfo.instance
print("nickname: " .. hi.player.nickname .. ", hi:ToString(): " .. hi:ToString():sub(1, 30) .. "...")
local function changed(e) print("player listener: " .. e.key .. " = " .. tostring(e.newValue)) end
hi.player:addEventListener("change", changed)
hi.player.nickname = "Lua"
hi.player:removeEventListener("change", changed)
hi.player.nickname = "Lua again"
print("nickname now: " .. hi.player.nickname)

local panel = sc.gameManager.LottoPanel2
local toggle = panel:AddComponent(panel:GetType().Assembly:GetType("UnityEngine.UI.Toggle", true, false))
toggle.onValueChanged:AddListener(function(on) print("toggle: " .. tostring(on)) end)
local function once(on)
    print("once: " .. tostring(on))
    toggle.onValueChanged:RemoveListener(once)
end
toggle.onValueChanged:AddListener(once)
