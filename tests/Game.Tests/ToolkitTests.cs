/*
 * Drives the Lua-facing toolkit end to end: each test writes files under API.AssetRoot, hands
 * paths and values to a shared LuaSvr as globals, runs a Lua chunk, then checks files,
 * PlayerPrefs, Engine.Errors or globals the chunk set. Asynchronous calls answer through Lua
 * callbacks, so Run keeps stepping Engine.Frame until the chunk sets the global done or a given
 * condition holds, for at most ten seconds. xUnit builds a new instance per test, so the
 * constructor gives every test a reset Engine and its own temporary data folder. Network tests
 * start a local server and dispose it when done.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The hot-update toolkit (SC_API) and the facade (sc), each called by a Lua chunk through the bindings.</summary>
public class ToolkitTests
{
    /// <summary>
    /// Read after DataFolder is set, so it lies inside this test's folder; callers append relative
    /// names directly, as in root + "lua/a.lua".
    /// </summary>
    readonly string root;
    /// <summary>
    /// One Lua state per test, so globals such as done and result set by a callback stay readable
    /// from C# and from later chunks.
    /// </summary>
    readonly LuaSvr lua = new LuaSvr();

    public ToolkitTests()
    {
        Engine.Reset();
        // The "N" Guid format gives a hyphen-free name, so repeated or parallel runs don't share
        // files.
        Engine.DataFolder = Path.Combine(Path.GetTempPath(), "toolkit-" + Guid.NewGuid().ToString("N"));
        root = API.AssetRoot;
        lua.luaState["root"] = root;
    }

    string Write(string name, string text)
    {
        // Creates the parent folders first, since names such as "lua/hall/main.lua" carry
        // subfolders.
        Directory.CreateDirectory(Path.GetDirectoryName(root + name));
        File.WriteAllText(root + name, text);
        return root + name;
    }

    /// <summary>Runs the chunk, then frames until its callbacks set the global done, or until the condition holds (at most 10 s).</summary>
    void Run(string chunk, Func<bool> until = null)
    {
        lua.doString(chunk);
        // By default the loop waits for the global done to be exactly true; nil or any other value
        // keeps it going. The condition is checked before the first frame, so a chunk that
        // finishes at once exits immediately; a timeout ends quietly and the asserts report the
        // failure.
        for (DateTime end = DateTime.Now.AddSeconds(10); !(until ?? (() => true.Equals(lua.luaState["done"])))() && DateTime.Now < end; Thread.Sleep(5))
            Engine.Frame(0.02f);
    }

    static string Zip(string path, params string[] names)
    {
        // Each entry's content is its own name, so entry "x.ab" contains the text "x.ab".
        using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            foreach (string name in names)
                using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(name);
        return path;
    }

    [Fact]
    public void FileChecksFindScriptsAndMovesAndDeletesKeepTheListedFiles()
    {
        Write("lua/hall/main.lua", "");
        Write("lua/old.lua", "");
        Write("game/old.ab", "");
        Write("config.txt", "{}");
        string shipped = Path.Combine(Engine.DataFolder, "shipped") + "/";
        Directory.CreateDirectory(shipped + "game");
        File.WriteAllText(shipped + "game/hall.ab", "ab");
        lua.luaState["shipped"] = shipped;

        // isFileExist takes a script name without the lua/ prefix and .lua suffix ('hall/main'
        // finds lua/hall/main.lua). DeleteSurplusFiles keeps every file listed under any module
        // plus config.txt from the extra list, which is why game/old.ab goes.
        var t = (LuaTable)lua.doString(@"
            local r = {main = SC_API.isFileExist('hall/main'), gone = SC_API.CheckFileExist('lua/gone.lua')}
            r.moved = SC_API.MoveFiles({['game/hall.ab'] = {}}, shipped)
            SC_API.DeleteFiles({['lua/old.lua'] = {}})
            SC_API.DeleteSurplusFiles({hall = {['lua/hall/main.lua'] = {}, ['game/hall.ab'] = {}}}, {'config.txt'})
            SC_API.DeleteDirctory(shipped)
            return r");

        Assert.Equal(true, t["main"]);
        Assert.Equal(false, t["gone"]);
        Assert.Equal("ab", File.ReadAllText(root + "game/hall.ab"));
        Assert.True(File.Exists(root + "lua/hall/main.lua") && File.Exists(root + "config.txt"));
        Assert.False(File.Exists(root + "lua/old.lua") || File.Exists(root + "game/old.ab") || Directory.Exists(shipped));
    }

    [Fact]
    public void Md5ChecksAnswerWhichFilesDifferFromTheManifest()
    {
        string same = Write("lua/a.lua", "a"), changed = Write("lua/b.lua", "b");
        lua.luaState["path"] = same;
        // The md5 of file a serves as the manifest value for both entries, so it matches a.lua and
        // differs for b.lua.
        lua.luaState["md5"] = Util.md5file(same);

        // The leading slash in '/lua/a.lua' still matches the file; only lua/b.lua comes back,
        // keyed as given and carrying the manifest md5.
        Run(@"
            SC_API.CheckFileMD5(path, md5, function(equal)
                SC_API.CheckFilesMD5({['/lua/a.lua'] = {md5 = md5}, ['lua/b.lua'] = {md5 = md5}}, 'hall', 'md5', function(json)
                    result, done = tostring(equal) .. ' ' .. json, true
                end)
            end)");

        Assert.Equal("true {\"lua/b.lua\":{\"md5\":\"" + Util.md5file(same) + "\"}}", lua.luaState["result"]);
    }

    [Fact]
    public void ConfigsKeepTheModuleMapInConfigTxtAndAnswerWhatNeedsUpdating()
    {
        Write("lua/a.lua", "a");
        Write("lua/b.lua", "b");
        PlayerPrefs.SetInt("hall_version", 3);

        lua.doString("SC_API.UpdateConfigs('hall', {['lua/a.lua'] = {md5 = 'A'}, ['lua/b.lua'] = {md5 = 'B'}}) SC_API.DeleteCache('hall_version')");
        // The chunk returns before config.txt is necessarily written, so the test polls for the
        // file, then waits 100 ms more before reading it.
        for (DateTime end = DateTime.Now.AddSeconds(5); !File.Exists(root + "config.txt") && DateTime.Now < end;) Thread.Sleep(5);
        Thread.Sleep(100);
        object configs = lua.doString("return SC_API.GetConfigs()");
        // a.lua matches the stored md5 and is dropped; b.lua changed (B to B2) and c.lua is not
        // stored, so both are answered.
        object needed = lua.doString("return SC_API.CheckNeedUpdateFiles({['lua/a.lua'] = {md5 = 'A'}, ['lua/b.lua'] = {md5 = 'B2'}, ['lua/c.lua'] = {md5 = 'C'}}, 'hall', 'md5')");

        // Compared through SortedJson so the expected strings don't depend on the key order the
        // toolkit writes.
        Assert.Equal("{\"hall\":{\"lua/a.lua\":{\"md5\":\"A\"},\"lua/b.lua\":{\"md5\":\"B\"}}}", SortedJson(configs));
        Assert.Equal("{\"lua/b.lua\":{\"md5\":\"B2\"},\"lua/c.lua\":{\"md5\":\"C\"}}", SortedJson(needed));
        Assert.False(PlayerPrefs.HasKey("hall_version"));
    }

    static string SortedJson(object json)
    {
        return System.Text.Json.JsonSerializer.Serialize(Sort(System.Text.Json.JsonDocument.Parse((string)json).RootElement));
    }

    static object Sort(System.Text.Json.JsonElement e)
    {
        // Non-object values are read with GetString, which throws for numbers or arrays, so this
        // only handles JSON whose leaves are strings.
        if (e.ValueKind != System.Text.Json.JsonValueKind.Object) return e.GetString();
        // Ordinal order puts "lua/a.lua" before "lua/b.lua", matching the expected strings.
        var sorted = new System.Collections.Generic.SortedDictionary<string, object>(StringComparer.Ordinal);
        foreach (var p in e.EnumerateObject()) sorted[p.Name] = Sort(p.Value);
        return sorted;
    }

    [Fact]
    public void UnpackingKeepsEntriesSubFoldersAndPutsBareScriptsAndBundlesInTheirFolders()
    {
        lua.luaState["zip"] = Zip(Path.Combine(Engine.DataFolder, "update.zip"), "lua/hall/b.lua", "game/hall/y.ab", "top.lua", "x.ab", "doc/readme.txt");
        lua.luaState["all"] = root + "all/";

        // UnpackFiles extracts entries as they are into all/, counting progress calls;
        // UnpackAddFiles then fills root, and done is set only if progress fired at least once.
        Run(@"
            local steps = 0
            SC_API.UnpackFiles(zip, all, function(file, pos, len) steps = steps + 1 end, function(file)
                SC_API.UnpackAddFiles(zip, root, nil, function(file) done = steps > 0 end)
            end)");

        Assert.True(File.Exists(root + "all/lua/hall/b.lua") && File.Exists(root + "all/doc/readme.txt"));
        // Entries with folders keep them, while bare top.lua becomes lua/top.lua and bare x.ab
        // becomes game/x.ab.
        foreach (string unpacked in new[] { "lua/hall/b.lua", "game/hall/y.ab", "lua/top.lua", "game/x.ab", "doc/readme.txt" })
            Assert.True(File.Exists(root + unpacked), unpacked);
    }

    [Fact]
    public void SendRequestGetsAndPostsTheTablesFieldsToTheServer()
    {
        using (ServerStandIn server = ServerStandIn.Start())
        {
            lua.luaState["url"] = server.HttpUrl + "/lua/echo.php";
            Run(@"
                SC_API.SendRequest(url, {name = 'ann', score = 7}, function(req, resp)
                    SC_API.SendRequest1(url .. '?score=1', {name = 'bob'}, function(req, post)
                        result, done = resp.DataAsText .. ' ' .. post.DataAsText, true
                    end)
                end)");
        }

        // The echo answers ret 0 plus the fields; score 7 comes back as "7", and score=1 from the
        // query string joins the posted fields.
        Assert.Equal("{\"ret\":0,\"name\":\"ann\",\"score\":\"7\"} {\"ret\":0,\"name\":\"bob\",\"score\":\"1\"}", lua.luaState["result"]);
    }

    [Fact]
    public void DownLoadResumesFromTheBytesItAlreadyHas()
    {
        using (ServerStandIn server = ServerStandIn.Start())
        {
            string url = server.HttpUrl + "/lua/hello.lua";
            // The partial file under Util.GetDataPath() named by md5(url) holds the first 12
            // characters, and the progress key 12 tells DownLoad to resume from there.
            File.WriteAllText(Util.GetDataPath() + Util.md5(url), "print(\"hello");
            PlayerPrefs.SetInt(url + "DownloadProgress", 12);
            lua.luaState["url"] = url;
            lua.luaState["save"] = root + "lua/hello.lua";

            Run("SC_API.DownLoad(url, save, function(req, got, len) seen = len end, function(ok) result, done = ok, true end)");

            Assert.Equal(true, lua.luaState["result"]);
            Assert.Equal("print(\"hello from the downloaded script\")\nreturn 42", File.ReadAllText(root + "lua/hello.lua"));
            // A finished download clears its progress key.
            Assert.False(PlayerPrefs.HasKey(url + "DownloadProgress"));
        }
    }

    [Fact]
    public void LoadImagePutsTheDownloadedPictureIntoTheRawImage()
    {
        var go = new GameObject("avatar");
        RawImage image = go.AddComponent<RawImage>();
        lua.luaState["go"] = go;
        using (ServerStandIn server = ServerStandIn.Start())
        {
            lua.luaState["url"] = server.HttpUrl + "/main/avataragent.php?id=1";
            Run("SC_API.LoadImage(url, go, function(ok) done = ok end, false)");
        }

        // A positive width shows a downloaded texture was assigned to the RawImage.
        Assert.True(image.texture.width > 0);
    }

    [Fact]
    public void ProtoBytesAreReadAsTextAndWrittenToBothDataFolders()
    {
        Write("game.proto", "message Seat { int32 pos = 1; }");
        // SetProtoBytes writes a second copy under Application.dataPath/Data, so that folder must
        // exist.
        Directory.CreateDirectory(Application.dataPath + "/Data");

        object text = lua.doString("local b = SC_API.GetProtoBytes('game.proto') SC_API.SetProtoBytes('copy.proto', b) return tostring(b)");

        Assert.Equal("message Seat { int32 pos = 1; }", text);
        Assert.Equal(text, File.ReadAllText(root + "copy.proto"));
        Assert.Equal(text, File.ReadAllText(Application.dataPath + "/Data/copy.proto"));
    }

    [Fact]
    public void MultiDelegateTestsCallTheLuaFunctionWithTheirThreeValues()
    {
        object seen = lua.doString(@"
            local seen = ''
            local function cb(a, b, c) seen = seen .. a .. b .. (type(c) == 'string' and c or 'go') .. ' ' end
            SC_API.testMultiDelegate('x', cb) SC_API.testMultiDelegate2('y', cb) SC_API.testMultiDelegate3('z', cb) SC_API.testMultiDelegate4('w', cb)
            return seen");
        // seen was captured when the chunk returned, so all four calls reached cb at once; these
        // frames let any deferred work report into Engine.Errors, which must stay empty.
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);

        Assert.Equal("xxx yygo zzgo wwgo ", seen);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ScFacadeFormatsCachesPrefabsAndAnswersTheLiveObjects()
    {
        // Socket becomes sc.manager, Canvas carries sc.UI and the gif, SoundsManager.Tap creates
        // the object whose second AudioSource is sc.EF, and Configs.version is what GetForceUnpack
        // answers.
        GameObject socket = Engine.Root("Socket"), canvas = Engine.Root("Canvas");
        UGUI_RootHelper rootHelper = canvas.AddComponent<UGUI_RootHelper>();
        GifTexture gif = canvas.AddComponent<GifTexture>();
        SoundsManager.Tap();
        FrameDelayCall.Add(() => { }, 100);
        Configs.version = "1.2";
        lua.luaState["canvas"] = canvas;

        var t = (LuaTable)lua.doString(@"
            sc.AddPrefab('canvas', canvas)
            local r = {text = sc.f('{0}-{1}', 1, 'b') .. sc.c('c', 2, true), unpack = sc.GetForceUnpack(), gif = sc.GetGifTexture(canvas)}
            r.cached = sc.GetPrefab('canvas') == canvas and sc.LoadPrefab('ui/shop') == sc.LoadPrefab('ui/shop')
            sc.RemovePrefab('canvas')
            sc.isLocal = true
            r.removed, r.isLocal = sc.GetPrefab('canvas'), sc.isLocal
            r.manager, r.resource, r.timer, r.music, r.MainUI, r.UI, r.EF = sc.manager, sc.resourceManager, sc.timerManager, sc.musicManager, sc.MainUI, sc.UI, sc.EF
            return r");

        // sc.f formats like string.Format ("1-b") and sc.c concatenates, writing the boolean as C#
        // "True".
        Assert.Equal("1-bc2True", t["text"]);
        Assert.Equal("1.2", t["unpack"]);
        Assert.Same(gif, t["gif"]);
        Assert.Equal(true, t["cached"]);
        Assert.Null(t["removed"]);
        Assert.True(sc.isLocal);
        Assert.Same(socket, t["manager"]);
        Assert.Same(_SC_API.GetInstance(), t["resource"]);
        Assert.IsType<FrameDelayCall>(t["timer"]);
        Assert.Equal("SoundsManager", ((GameObject)t["music"]).name);
        Assert.Same(canvas, t["MainUI"]);
        Assert.Same(rootHelper, t["UI"]);
        Assert.Same(((GameObject)t["music"]).GetComponents<AudioSource>()[1], t["EF"]);
    }

    [Fact]
    public void LuaBehaviourRunsItsScriptForItsObject()
    {
        Write("lua/hall/HallShopManger.lua", "sc.AddPrefab('shop', gameObject)");
        GameObject shop = Engine.Root("Shop");

        // One frame runs the script, which sees the object as gameObject and registers it as
        // prefab 'shop'; luaPath is relative to the lua folder.
        shop.AddComponent<SC_LuaBehaviour>().luaPath = "hall/HallShopManger.lua";
        Engine.Frame(0.02f);

        Assert.Same(shop, sc.GetPrefab("shop"));
    }

    [Fact]
    public void MissingFileIsALuaErrorWithTheCSharpMessage()
    {
        // pcall keeps the error, whose text carries the C# file-not-found message with the full
        // path.
        object message = lua.doString("local ok, e = pcall(SC_API.GetProtoBytes, 'none.proto') return e");

        Assert.Contains("Could not find file '" + root + "none.proto'", (string)message);
    }

    [Fact]
    public void WrongMd5FailsTheFileCheck()
    {
        lua.luaState["path"] = Write("lua/a.lua", "a");

        // This value is not the md5 of "a", so the check answers false.
        Run("SC_API.CheckFileMD5(path, '0123456789abcdef0123456789abcdef', function(equal) result, done = equal, true end)");

        Assert.Equal(false, lua.luaState["result"]);
    }

    [Fact]
    public void ZipEntryThatClimbsOutOfItsFolderIsNotWritten()
    {
        // Written relative to out/, "../evil.txt" would land directly in root; only ok.txt may be
        // extracted.
        lua.luaState["zip"] = Zip(Path.Combine(Engine.DataFolder, "slip.zip"), "../evil.txt", "ok.txt");
        lua.luaState["dir"] = root + "out/";

        Run("SC_API.UnpackFiles(zip, dir, nil, function(file) done = true end)");

        Assert.True(File.Exists(root + "out/ok.txt"));
        Assert.False(File.Exists(root + "evil.txt"));
    }

    [Fact]
    public void CorruptZipEndsItsUnpackingWithTheError()
    {
        lua.luaState["zip"] = Write("bad.zip", "PK\u0003\u0004 not a zip at all");

        // A broken archive never calls the done callback, so the wait is for an error instead.
        Run("SC_API.UnpackFiles(zip, root .. 'out/', nil, function(file) done = true end)", () => Engine.Errors.Count > 0);
        // One more frame so a late done callback would still show up; done must stay nil.
        Engine.Frame(0.02f);

        Assert.NotEmpty(Engine.Errors);
        Assert.Null(lua.luaState["done"]);
    }

    [Fact]
    public void Md5CheckOfAnEntryWithoutItsKeyEndsWithTheError()
    {
        Write("lua/a.lua", "a");

        // The entry has size but no md5 key, so the check errors and its callback never runs.
        Run("SC_API.CheckFilesMD5({['lua/a.lua'] = {size = 1}}, 'hall', 'md5', function(json) done = true end)", () => Engine.Errors.Count > 0);
        Engine.Frame(0.02f);

        Assert.NotEmpty(Engine.Errors);
        Assert.Null(lua.luaState["done"]);
    }

    [Fact]
    public void FailedDownloadsAnswerFalseAndKeepNoErrorPageAsTheFile()
    {
        using (ServerStandIn server = ServerStandIn.Start())
        {
            // Binding port 0 picks a free port; stopping the listener leaves nothing there, so
            // connecting to it is refused.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            lua.luaState["refused"] = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/lua/none.lua";
            probe.Stop();
            lua.luaState["missing"] = server.HttpUrl + "/lua/none.lua";
            lua.luaState["save"] = root + "lua/none.lua";
            // The downloads run one after another to the same save path; each must answer false.
            Run(@"
                SC_API.DownLoad(missing, save, nil, function(ok)
                    SC_API.DownLoad(refused, save, nil, function(ok2) result, done = tostring(ok) .. tostring(ok2), true end)
                end)");

            Assert.Equal("falsefalse", lua.luaState["result"]);
            // Neither the server's error answer nor a partial file named by md5(url) may be left
            // behind.
            Assert.False(File.Exists(root + "lua/none.lua"));
            Assert.False(File.Exists(root + Util.md5(server.HttpUrl + "/lua/none.lua")));
        }
    }
}
