-- The Lua side of the game facade (sc) and the hot-update toolkit (SC_API), as the example's command
-- `lua example/lua/demo.lua` runs it; a `wait 2` after it lets the answers come in.
local root, server = API.AssetRoot, Configs.HttpServerUrl
print("sc: " .. sc.f("{0} + {1} = {2}", 1, 2, 3) .. sc.c(", platform ", API.GetTargetPlatform, ", ", tostring(sc.resourceManager)))
print("sc.LoadPrefab caches: " .. tostring(sc.LoadPrefab("ui/shop") == sc.GetPrefab("ui/shop")))
SC_API.testMultiDelegate("abc", function(a, b, c) print("testMultiDelegate: " .. a .. b .. c) end)

SC_API.SendRequest(server .. "/lua/echo.php", {name = "ann", score = 7}, function(req, resp)
    print("GET: " .. resp.DataAsText)
end)
SC_API.SendRequest1(server .. "/lua/echo.php", {name = "bob"}, function(req, resp)
    print("POST: " .. resp.DataAsText)
end)

-- A script update: download it, check it against a manifest, keep the manifest in config.txt, run it.
local file = "lua/hall/hello.lua"
SC_API.DownLoad(server .. "/lua/hello.lua", root .. file, nil, function(ok)
    print("DownLoad: " .. tostring(ok) .. ", isFileExist: " .. tostring(SC_API.isFileExist("hall/hello")))
    local manifest = {[file] = {md5 = "0"}}
    SC_API.CheckFilesMD5(manifest, "hall", "md5", function(changed)
        print("CheckFilesMD5 (a wrong MD5 in the manifest): " .. changed)
        SC_API.UpdateConfigs("hall", manifest)
        print("CheckNeedUpdateFiles after UpdateConfigs: " .. SC_API.CheckNeedUpdateFiles(manifest, "hall", "md5"))
        print("the script answers " .. dofile(root .. file))
    end)
end)
