/*
 * Gives Lua, through SLua, a set of static helpers for updating game files. They list, compare,
 * delete and move files under Util.GetDataPath(), read and merge the JSON file list stored in
 * config.txt, unpack zip archives, and issue HTTP requests, image loads and resumable downloads
 * through BestHTTP. Slow work runs on a worker thread through Loom.RunAsync. A coroutine hosted by
 * the _SC_API singleton checks local flags shared with that worker once per frame, then reports
 * the result, progress or a rethrown error on the main thread. GetConfigsHt decodes the config
 * once into a static Hashtable, and UpdateConfigs edits it before writing it back.
 */
using SLua;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Static entry points for Lua scripts. The class derives from API, whose AssetRoot and
/// GetTargetPlatform members supply the local asset root and the platform filter used below.
/// </summary>
[CustomLuaClass]
public class SC_API : API
{
    public delegate void OnUnpackOkDelegate(string file);
    /// <summary>
    /// Progress callback for the unpack coroutines. It receives the archive path, the last stream
    /// position read and the archive's size on disk, once per frame.
    /// </summary>
    public delegate void OnUnpackProgressDelegate(string file, long downloaded, long downloadLength);
    public delegate void callBackString(string a, string b, System.Object c);

    public static System.Collections.Hashtable bundleLoadingQueue = new System.Collections.Hashtable();

    public static long getTimeTick()
    {
        // DateTime ticks are 100-nanosecond units of local time, so differences between two calls
        // give elapsed time at that resolution.
        return DateTime.Now.Ticks;
    }

    public static void ClearMemory()
    {
        // Collects managed garbage first, so objects that only held references to assets are gone
        // before Unity looks for unused assets to unload.
        GC.Collect(); Resources.UnloadUnusedAssets();
    }

    public static ByteArray GetProtoBytes(string protoName)
    {
        // The name is appended directly, with no separator added, so protoName must begin with one
        // unless the data path already ends with one.
        string file = Util.GetDataPath() + protoName;
        byte[] bytes = System.IO.File.ReadAllBytes(file);
        Debug.LogError(file);
        ByteArray ret = new ByteArray(bytes);
        Debug.LogError(ret);
        return ret;
    }

    public static void SetProtoBytes(string protoName, ByteArray bytes)
    {
        // The same bytes are written twice: once under the project's Data folder and once under
        // the writable data path. WriteAllBytes throws if either folder is missing.
        string path1 = Application.dataPath + "/Data/" + protoName;
        string file = Util.GetDataPath() + "/" + protoName;
        System.IO.File.WriteAllBytes(path1, bytes.data);
        System.IO.File.WriteAllBytes(file, bytes.data);
    }

    private const string SCDLL = "sc_core";

    /// <summary>
    /// The [In][Out] marshalling copies the array to the native sc_core routine and copies it back
    /// afterwards, so the caller's buffer receives any changes made in place.
    /// </summary>
    [DllImport(SCDLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ThrowOnUnmappableChar = false)]
    private static extern int rc4([In][Out] byte[] filestr, int filelen);

    /// <summary>
    /// 文件是否存在
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static bool isFileExist(string filename)
    {
        // Names are looked up under AssetRoot's lua folder, and ".lua" is added when missing. For
        // example, "ui/main" checks AssetRoot + "lua/ui/main.lua".
        if (filename.EndsWith(".lua"))
        {
            filename = AssetRoot + "lua/" + filename;
        }
        else
        {
            filename = AssetRoot + "lua/" + filename + ".lua";
        }
        return System.IO.File.Exists(filename);
    }

    /// <summary>
    /// 检测本地已更新的文件是否存在
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static bool CheckFileExist(string filename)
    {
        // Unlike isFileExist, the name is taken as a path relative to AssetRoot, with no folder or
        // extension added.
        filename = AssetRoot + filename;
        return System.IO.File.Exists(filename);
    }

    /// <summary>
    /// 删除所有多余文件
    /// </summary>
    public static void DeleteSurplusFiles(LuaTable data)
    {
        DeleteSurplusFiles(data, null);
    }
    /// <summary>
    /// 删除所有多余文件
    /// </summary>
    public static void DeleteSurplusFiles(LuaTable data, LuaTable stetFiles)
    {
        // Every file under the data path is deleted unless its relative path appears as a key in
        // one of data's inner tables or as a value in stetFiles.
        List<string> files = null;
        List<string> stetFilesList = null;
        if (data != null)
        {
            files = new List<string>();
            // data is a table of tables: only the keys of the inner tables are kept, and values
            // that are not tables are skipped.
            foreach (LuaTable.TablePair pair in data)
            {
                LuaTable table = pair.value as LuaTable;
                if (table != null)
                {
                    foreach (LuaTable.TablePair tablePair in table)
                    {
                        files.Add((string)tablePair.key);
                    }
                }
            }
        }
        // stetFiles is read by value, not by key, unlike data, so it can be a plain Lua array of
        // extra paths to keep.
        if (stetFiles != null)
        {
            stetFilesList = new List<string>();
            foreach (LuaTable.TablePair tablePair in stetFiles)
            {
                stetFilesList.Add((string)tablePair.value);
            }
        }

        // Without a main list nothing is deleted, even when stetFiles was given.
        if (files == null)
        {
            return;
        }
        List<System.IO.FileInfo> fileList = new List<System.IO.FileInfo>();

        string bundleRootPath = Util.GetDataPath();
        // The root is a folder; its files are listed before they are compared with the list.
        if (!System.IO.Directory.Exists(bundleRootPath))
        {
            return;
        }
        getSubFiles(bundleRootPath, fileList, 1);
        for (int i = 0; i < fileList.Count; i++)
        {
            System.IO.FileInfo info = fileList[i];
            if (info == null)
            {
                continue;
            }
            string fullName = info.FullName;
            // The relative path is whatever follows the root's characters. With root "/d/" and
            // file "/d/lua/a.lua" it is "lua/a.lua", so list entries must match this exactly,
            // separators included.
            string curFilePath = fullName.Substring(bundleRootPath.Length);
            // IndexOf uses ordinal, case-sensitive string equality, so a path that differs only in
            // case counts as surplus.
            if (files.IndexOf(curFilePath) == -1)
            {
                if (stetFilesList == null)
                {
                    System.IO.File.Delete(info.FullName);
                }
                else if (stetFilesList.IndexOf(curFilePath) == -1)
                {
                    System.IO.File.Delete(info.FullName);
                }
            }
        }
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="files"></param>
    public static void DeleteFiles(LuaTable data)
    {
        // Only the keys of data are used, as paths relative to the data path. Values are ignored,
        // and keys that name no existing file are skipped.
        if (data != null)
        {
            string updatedFileRootPath = Util.GetDataPath();
            foreach (LuaTable.TablePair pair in data)
            {
                string currFile = updatedFileRootPath + pair.key.ToString();
                if (System.IO.File.Exists(currFile))
                {
                    System.IO.File.Delete(currFile);
                }
            }
        }
    }

    /// <summary>
    /// 获取指定路径下的所有文件夹和文件，1:文件夹,2:文件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="fileList"></param>
    /// <param name="type"></param>
    protected static void getSubFiles(string path, List<System.IO.FileInfo> fileList, int type)
    {
        // Type 1 treats path as a folder and recurses: subfolders first, then each file as type 2.
        // Type 2 adds the single file. Any other type adds nothing.
        if (type == 1)
        {
            System.IO.DirectoryInfo dire = new System.IO.DirectoryInfo(path);
            System.IO.DirectoryInfo[] subDire = dire.GetDirectories();
            System.IO.FileInfo[] subFile = dire.GetFiles();

            for (int i = 0; subDire != null && i < subDire.Length; i++)
            {
                getSubFiles(subDire[i].FullName, fileList, 1);
            }
            for (int i = 0; subFile != null && i < subFile.Length; i++)
            {
                getSubFiles(subFile[i].FullName, fileList, 2);
            }
        }
        else if (type == 2)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(@path);
            // The extension comparison is exact and case-sensitive, so only lower-case ".meta"
            // files are left out of the list.
            if (!file.Extension.Equals(".meta"))
            {
                fileList.Add(file);
            }
        }
    }

    /// <summary>
    /// Starts the hash check on the _SC_API host object. The callback receives whether the file's
    /// MD5 equals md5, on the main thread some frames later.
    /// </summary>
    public static void CheckFileMD5(string sourcePath, string md5, Action<bool> callback)
    {
        _SC_API api = _SC_API.GetInstance();
        api.StartCoroutine(checkFileMD5(sourcePath, md5, callback));
    }

    private static System.Collections.IEnumerator checkFileMD5(string sourcePath, string md5, Action<bool> callback)
    {
        // These locals are captured by both the worker lambda and this coroutine. The worker sets
        // them, and the coroutine reads them each frame.
        bool isComplete = false;
        bool isEqual = true;
        Loom.RunAsync
        (
            () =>
            {
                try
                {
                    if (System.IO.File.Exists(sourcePath))
                    {
                        string md5str = Util.md5file(sourcePath);
                        // The comparison is an exact, case-sensitive string match against
                        // Util.md5file's output, so md5 must use the same letter case.
                        isEqual = md5.Equals(md5str);
                    }
                    isComplete = true;
                }
                catch (Exception e)
                {
                    // A file that cannot be read does not match, and the check still ends.
                    Debug.LogException(e);
                    isEqual = false;
                    isComplete = true;
                }
            }
        );
        // Checks the flag once per frame, so the callback always runs on the main thread, in the
        // frame after the worker finishes or later.
        while (true)
        {
            if (isComplete)
            {
                if (callback != null)
                {
                    callback(isEqual);
                }
                break;
            }
            yield return null;
        }
    }
    /// <summary>
    /// Starts a background comparison of local file hashes against a server list. The callback
    /// receives a JSON object of the mismatched entries, or an empty string when every file present
    /// locally matches.
    /// </summary>
    public static void CheckFilesMD5(LuaTable list, string moduleKey, string md5Key, Action<string> callback)
    {
        _SC_API api = _SC_API.GetInstance();
        api.StartCoroutine(checkFilesMD5(list, moduleKey, md5Key, callback));
    }

    private static System.Collections.IEnumerator checkFilesMD5(LuaTable list, string moduleKey, string md5Key, Action<string> callback)
    {
        bool isComplete = false;
        Exception error = null;
        Hashtable changeMd5Data = new Hashtable();

        // The LuaTable is copied into plain Hashtables here on the main thread, so the worker
        // reads only these copies and never touches the Lua data. Every value is turned into a
        // string.
        Hashtable newList = new Hashtable();
        foreach (LuaTable.TablePair pair in list)
        {
            Hashtable newValue = new Hashtable();
            LuaTable value = pair.value as LuaTable;
            foreach (LuaTable.TablePair pairTemp in value)
            {
                newValue[pairTemp.key] = pairTemp.value.ToString();
            }
            newList[pair.key.ToString()] = newValue;
        }

        // Read here because Unity's API is meant for the main thread. The worker uses these
        // captured copies instead.
        string asstRoot = AssetRoot;
        string streamingAssetsPath = Application.streamingAssetsPath;
        Loom.RunAsync
        (
            () =>
            {
                try
                {
                    foreach (DictionaryEntry de in newList)
                    {
                        string name = de.Key.ToString();
                        Hashtable entry = de.Value as Hashtable;
                        if (entry == null)
                            continue;
                        if (name.EndsWith(".ab"))
                        {
                            #region //根据平台去掉不匹配的包 如果是Android平台不下载win平台的包
                            // A ".ab" name is checked only if it contains the target platform
                            // string. Others are skipped, so bundles for other platforms are
                            // neither compared nor reported.
                            if (name.IndexOf(GetTargetPlatform) == -1)
                                continue;
                            #endregion
                        }
                        if (name.StartsWith("/"))
                        {
                            // A leading slash is removed, so the name joins AssetRoot as a
                            // relative path. For example, "/lua/a.lua" becomes "lua/a.lua".
                            name = name.Substring(1);
                        }
                        string sourcePath = asstRoot + name;
                        if (!System.IO.File.Exists(sourcePath))
                        {
                            // Updated files under AssetRoot take precedence. Otherwise the copy
                            // shipped in streaming assets is hashed.
                            sourcePath = streamingAssetsPath + "/" + name;
                        }
                        // Files found in neither place are not reported here; only files present
                        // with a different hash are.
                        if (System.IO.File.Exists(sourcePath))
                        {
                            // An entry without md5Key throws here. The catch hands that to the
                            // coroutine, which ends without calling back.
                            string svrCode = entry[md5Key].ToString();
                            string locCode = Util.md5file(sourcePath);
                            if (!svrCode.Equals(locCode))
                            {
                                changeMd5Data[name] = entry;
                            }
                        }
                    }
                    isComplete = true;
                }
                catch (Exception e)
                {
                    // Handed to the coroutine, which ends with it instead of waiting forever.
                    error = e;
                }
            }
        );
        while (true)
        {
            if (error != null)
            {
                // Throwing inside the iterator ends the coroutine, and Unity logs the exception,
                // so the callback is not called after a worker failure.
                throw error;
            }
            if (isComplete)
            {
                Hashtable tempHashTable = null;
                if (tempHashTable == null)
                {
                    tempHashTable = new Hashtable();
                }
                foreach (DictionaryEntry de in changeMd5Data)
                {
                    tempHashTable[de.Key] = de.Value;
                }
                string needRefresh = MiniJSON.jsonEncode(tempHashTable);
                // Removing every space also removes spaces inside names and values, not only those
                // the encoder puts between tokens.
                needRefresh = needRefresh.Replace(" ", string.Empty);
                // An empty object becomes an empty string, so Lua can test for "nothing changed"
                // without parsing JSON.
                if (needRefresh == "{}")
                {
                    needRefresh = string.Empty;
                }
                if (callback != null)
                {
                    callback(needRefresh);
                }
                UnityEngine.Debug.LogError("检查md5完成---------------------needRefresh---------" + needRefresh);
                break;
            }
            yield return null;
        }
    }
    /// <summary>
    /// 删除缓存
    /// </summary>
    /// <param name="key"></param>
    public static void DeleteCache(string key)
    {
        // Removes one PlayerPrefs key. DownLoad stores its resume offsets under the URL plus
        // "DownloadProgress".
        UnityEngine.PlayerPrefs.DeleteKey(key);
    }

    /// <summary>
    /// 反回需要更新的文件
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static string CheckNeedUpdateFiles(LuaTable list, string moduleKey, string md5Key)
    {
        // Decides which files to fetch by comparing the server list with the hashes recorded in
        // config.txt, not by hashing files. It runs synchronously and returns the JSON of the
        // entries that need refreshing, "{}" when there are none.
        string result = string.Empty;
        System.Collections.Hashtable configHt = GetConfigsHt();
        System.Collections.Hashtable localHt = new System.Collections.Hashtable();
        // With no section for moduleKey, the empty table makes every file that exists locally
        // count as needing an update.
        if (configHt.ContainsKey(moduleKey))
        {
            localHt = configHt[moduleKey] as System.Collections.Hashtable;
        }
        System.Collections.Hashtable needRefreshHt = new System.Collections.Hashtable();
        foreach (LuaTable.TablePair pair in list)
        {
            string name = pair.key.ToString();
            if (name != null)
            {
                if (name.EndsWith(".ab"))
                {
                    #region //根据平台去掉不匹配的包 如果是Android平台不下载win平台的包
                    if (name.IndexOf(GetTargetPlatform) == -1)
                        continue;
                    #endregion
                }
                if (name.StartsWith("/"))
                {
                    name = name.Substring(1);
                }
                bool needRefresh = false;
                string path = AssetRoot + name;
                if (!System.IO.File.Exists(path))
                {
                    path = UnityEngine.Application.streamingAssetsPath + "/" + name;
                }
                System.Collections.Hashtable entry = null;
                LuaTable table = pair.value as LuaTable;
                // A file needs refreshing when it exists in neither location, has no recorded
                // entry, or has a recorded md5 that differs from the server's. Convert.ToString
                // turns a missing value into an empty string.
                if (!System.IO.File.Exists(path))
                {
                    needRefresh = true;
                }
                else
                {
                    if (localHt.ContainsKey(name))
                    {
                        entry = localHt[name] as System.Collections.Hashtable;
                    }
                    if (entry == null)
                    {
                        needRefresh = true;
                    }
                    else
                    {
                        string serverMd5 = System.Convert.ToString(table[md5Key]);
                        string loMd5 = System.Convert.ToString(entry[md5Key]);
                        if (!serverMd5.Equals(loMd5))
                        {
                            needRefresh = true;
                        }
                    }
                }
                if (needRefresh)
                {
                    // The whole server entry, not only its md5, is copied as strings into the
                    // result, so Lua gets back every field it sent.
                    entry = new System.Collections.Hashtable();
                    if (table != null)
                    {
                        foreach (LuaTable.TablePair tablePair in table)
                        {
                            entry[tablePair.key] = tablePair.value.ToString();
                        }
                    }
                    needRefreshHt[name] = entry;
                }
            }
        }
        result = MiniJSON.jsonEncode(needRefreshHt);
        result = result.Replace(" ", string.Empty);
        UnityEngine.Debug.LogError("needUpdateStr-----------------------" + result);
        return result;
    }

    /// <summary>
    /// Cache of the decoded module section of config.txt. It is filled on first use and replaced by
    /// UpdateConfigs. Other methods read this cache, not the file.
    /// </summary>
    private static System.Collections.Hashtable configsHt;
    public static System.Collections.Hashtable GetConfigsHt()
    {
        if (configsHt == null)
        {
            configsHt = MiniJSON.jsonDecode(GetConfigs()) as System.Collections.Hashtable;
        }
        if (configsHt == null)
        {
            // When the file is missing or does not decode to an object, an empty table is cached
            // instead. Because the cache is no longer null, the file is not read again.
            configsHt = new System.Collections.Hashtable();
        }
        return configsHt;
    }

    public const string GAME_CONFIGS = "GameConfigs";

    /// <summary>
    /// Returns the JSON text of config.txt's "module" object. It prefers the copy in the data path
    /// over the one in streaming assets, and returns an empty string when neither exists.
    /// </summary>
    public static string GetConfigs()
    {
        string configPath = Util.GetDataPath() + "/config.txt";
        if (!System.IO.File.Exists(configPath))
        {
            configPath = UnityEngine.Application.streamingAssetsPath + "/config.txt";
        }
        Debuger.LogError("configPath====>" + configPath);
        if (System.IO.File.Exists(configPath))
        {
            string configStr = System.IO.File.ReadAllText(configPath, System.Text.Encoding.UTF8);
            // All spaces are removed before decoding, including any inside keys or values.
            configStr = configStr.Replace(" ", string.Empty);
            System.Collections.Hashtable configsHt = MiniJSON.jsonDecode(configStr) as System.Collections.Hashtable;
            // When there is no "module" key, the whole file text is returned unchanged, so files
            // written in either shape can be read.
            if (configsHt != null && configsHt.ContainsKey("module"))
            {
                configStr = MiniJSON.jsonEncode(configsHt["module"]);
            }
            Debuger.LogError("configStr_3333_" + configStr);
            return configStr;
        }
        return string.Empty;
    }
    /// <summary>
    /// Wraps the given JSON under a "module" key, the shape GetConfigs unwraps, and writes it to
    /// the data path on a worker thread. The call returns before the file is written.
    /// </summary>
    public static void SetConfigs(string config)
    {
        string configPath = Util.GetDataPath() + "/config.txt";
        Loom.RunAsync
        (
            () =>
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht["module"] = MiniJSON.jsonDecode(config);
                config = MiniJSON.jsonEncode(ht);
                config = config.Replace(" ", string.Empty);
                System.IO.File.WriteAllText(configPath, config);
            }
        );
    }

    /// <summary>
    /// Merges the Lua table into moduleKey's section of the cached config, field by field. For
    /// example, a cached {"a.ab":{"md5":"x","size":"1"}} merged with {"a.ab":{"md5":"y"}} becomes
    /// {"md5":"y","size":"1"}. Keys that are not in the table stay untouched.
    /// </summary>
    public static void UpdateConfigs(string moduleKey, LuaTable table)
    {
        if (table == null)
        {
            return;
        }
        System.Collections.Hashtable configHt = GetConfigsHt();
        if (configHt == null)
        {
            return;
        }
        System.Collections.Hashtable localHt = new System.Collections.Hashtable();
        if (configHt.ContainsKey(moduleKey))
        {
            localHt = configHt[moduleKey] as System.Collections.Hashtable;
        }
        foreach (LuaTable.TablePair pair in table)
        {
            string key = pair.key.ToString();
            LuaTable value = pair.value as LuaTable;
            System.Collections.Hashtable entry = null;
            if (localHt.ContainsKey(key))
            {
                entry = localHt[key] as System.Collections.Hashtable;
            }
            if (entry == null)
            {
                entry = new System.Collections.Hashtable();
            }
            // Each value must itself be a table. Its fields overwrite same-named fields of the
            // existing entry as strings.
            foreach (LuaTable.TablePair tablePair in value)
            {
                entry[tablePair.key.ToString()] = tablePair.value.ToString();
            }
            localHt[key] = entry;
        }
        configHt[moduleKey] = localHt;
        // The cache is updated at once, so later CheckNeedUpdateFiles calls see the merge even
        // before the asynchronous write finishes.
        configsHt = configHt;
        string configs = MiniJSON.jsonEncode(configsHt);
        configs = configs.Replace(" ", string.Empty);
        SetConfigs(configs);
    }

    /// <summary>
    /// 解压缩 
    /// </summary>
    /// <param name="file"></param>
    /// <param name="dir"></param>
    /// <param name="Progress"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static bool UnpackFiles(string file, string dir, OnUnpackProgressDelegate Progress, OnUnpackOkDelegate callback)
    {
        // Always returns true once the coroutine is started. Completion, progress and failures
        // arrive through the delegates or the coroutine.
        _SC_API api = _SC_API.GetInstance();
        api.StartCoroutine(unpackFiles(file, dir, Progress, callback));
        return true;
    }

    /// <summary>
    /// 解压缩 
    /// </summary>
    /// <param name="file"></param>
    /// <param name="dir"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    private static System.Collections.IEnumerator unpackFiles(string file, string dir, OnUnpackProgressDelegate Progress, OnUnpackOkDelegate callback)
    {
        // dir is joined to entry names by plain concatenation, so it must end with a separator.
        // For example, "/d/out/" plus "a/b.txt" gives "/d/out/a/b.txt".
        if (!System.IO.Directory.Exists(dir))
        {
            System.IO.Directory.CreateDirectory(dir);
        }
        // The archive's size on disk is the total that progress is reported against.
        // FileInfo.Length throws when the archive is missing, before any thread starts.
        long fileLen = new System.IO.FileInfo(file).Length;
        long pos = 0;
        bool isComplete = false;
        Exception error = null;
        Loom.RunAsync
        (
            () =>
            {
                try
                {
                    using ICSharpCode.SharpZipLib.Zip.ZipInputStream zis = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(file));
                    ICSharpCode.SharpZipLib.Zip.ZipEntry ze;
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        // Entries whose path resolves outside dir, such as names containing "..",
                        // are skipped instead of written.
                        if (!IsPathUnderDir(dir, dir + ze.Name))
                        {
                            continue;
                        }
                        string directoryName = System.IO.Path.GetDirectoryName(ze.Name);
                        string fileName = System.IO.Path.GetFileName(ze.Name);
                        // Directory entries create their folder and have an empty file name, so
                        // the write below is skipped for them.
                        if (directoryName != string.Empty)
                        {
                            System.IO.Directory.CreateDirectory(dir + directoryName);
                        }
                        Debug.Log(fileName);
                        if (fileName != string.Empty)
                        {
                            using System.IO.FileStream FS = System.IO.File.Create(dir + ze.Name);
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // pos is shared with the coroutine, which reads it each frame for
                                // progress. It is written only here, before each read.
                                pos = zis.Position;

                                int size = 2048;
                                size = zis.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    FS.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            FS.Close();
                        }
                    }
                    isComplete = true;
                    zis.Close();
                }
                catch (Exception e)
                {
                    // Handed to the coroutine, which ends with it instead of waiting forever.
                    error = e;
                }
            }
        );
        while (true)
        {
            if (error != null)
            {
                throw error;
            }
            // Progress is reported every frame, including once more in the frame where completion
            // is seen, before the callback.
            if (Progress != null)
            {
                Progress(file, pos, fileLen);
            }
            if (isComplete)
            {
                if (callback != null)
                {
                    callback(file);
                }
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// 解压特定类型的文件  .ab 和 .lua 且更新文件列表
    /// </summary>
    /// <param name="file"></param>
    /// <param name="dir"></param>
    /// <param name="Progress"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static bool UnpackAddFiles(string file, string dir, OnUnpackProgressDelegate Progress, OnUnpackOkDelegate callback)
    {
        // Same contract as UnpackFiles, but .ab and .lua entries are moved under the asset and Lua
        // sub-folders, and existing files are replaced.
        _SC_API api = _SC_API.GetInstance();
        api.StartCoroutine(unpackAddFiles(file, dir, Progress, callback));
        return true;
    }

    /// <summary>
    /// 解压特定类型的文件  .ab 和 .lua 且更新文件列表
    /// </summary>
    /// <param name="file"></param>
    /// <param name="dir"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    private static System.Collections.IEnumerator unpackAddFiles(string file, string dir, OnUnpackProgressDelegate Progress, OnUnpackOkDelegate callback)
    {
        if (!System.IO.Directory.Exists(dir))
        {
            System.IO.Directory.CreateDirectory(dir);
        }
        long fileLen = new System.IO.FileInfo(file).Length;
        long pos = 0;
        bool isComplete = false;
        Exception error = null;
        Loom.RunAsync
        (
            () =>
            {
                try
                {
                    using ICSharpCode.SharpZipLib.Zip.ZipInputStream zis = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(file));
                    ICSharpCode.SharpZipLib.Zip.ZipEntry ze;
                    string ASSET = SC_LuaDefine.getAssetSubPath;
                    string LUA = SC_LuaDefine.getLuaSubPath;
                    while ((ze = zis.GetNextEntry()) != null)
                    {
                        string directoryName = System.IO.Path.GetDirectoryName(ze.Name);
                        string fileName = System.IO.Path.GetFileName(ze.Name);
                        string localName = ze.Name;
                        // The entry's path, not its bare name, tells whether it already is under the folder.
                        if (fileName.EndsWith(".ab"))
                        {
                            // A .ab entry whose path lacks the asset sub-path is placed directly
                            // under it, dropping its own folders. For example, "pack/y.ab" becomes
                            // the asset sub-path plus "y.ab". The same rule applies to .lua with
                            // the Lua sub-path.
                            if (ze.Name.IndexOf(ASSET) < 0)
                            {
                                directoryName = ASSET;
                                localName = directoryName + fileName;
                            }
                        }
                        if (fileName.EndsWith(".lua"))
                        {
                            if (ze.Name.IndexOf(LUA) < 0)
                            {
                                directoryName = LUA;
                                localName = directoryName + fileName;
                            }
                        }
                        // The check runs on the remapped name, so it covers the path actually
                        // written.
                        if (!IsPathUnderDir(dir, dir + localName))
                        {
                            continue;
                        }
                        if (directoryName != string.Empty)
                        {
                            System.IO.Directory.CreateDirectory(dir + directoryName);
                        }

                        if (fileName != string.Empty)
                        {
                            // The old file is removed before a new one is created, so the result
                            // never keeps any bytes from the old file.
                            if (System.IO.File.Exists(dir + localName))
                            {
                                System.IO.File.Delete(dir + localName);
                            }
                            using System.IO.FileStream FS = System.IO.File.Create(dir + localName);


                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                pos = zis.Position;
                                size = zis.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    FS.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            FS.Close();
                        }
                    }
                    zis.Close();
                    isComplete = true;
                }
                catch (Exception e)
                {
                    // Handed to the coroutine, which ends with it instead of waiting forever.
                    error = e;
                }
            }
        );
        while (true)
        {
            if (error != null)
            {
                throw error;
            }
            if (Progress != null)
            {
                Progress(file, pos, fileLen);
            }
            if (isComplete)
            {
                if (callback != null)
                {
                    callback(file);
                }
                break;
            }
            yield return null;
        }
    }

    private static bool IsPathUnderDir(string dir, string path)
    {
        // Both paths are made absolute by GetFullPath, which resolves "." and ".." segments before
        // the prefix test. For example, dir "/d/out/" and path "/d/out/../x" give "/d/x", which is
        // rejected. An empty dir means the current folder.
        string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(dir) ? "." + System.IO.Path.DirectorySeparatorChar : dir);
        string full = System.IO.Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// 删除缓存图片
    /// </summary>
    /// <param name="url"></param>
    public void RemoveCacheImage(string url)
    {
        // Removes the entry for this URL from BestHTTP's cache, so the next uncached load fetches
        // it again.
        BestHTTP.Caching.HTTPCacheService.DeleteEntity(new Uri(url), true);
    }
    //加载图片

    public static BestHTTP.HTTPRequest LoadImage(string url, UnityEngine.GameObject go)
    {
        // Resolves through the other overloads to the four-argument one with caching on and no
        // callback.
        return LoadImage(url, go, true);
    }

    public static BestHTTP.HTTPRequest LoadImage(string url, UnityEngine.GameObject go, bool useCache)
    {
        return LoadImage(url, go, null, useCache);
    }

    /// <summary>
    /// When the object has a RuntimeImage, the download is handed to that component and null is
    /// returned. Otherwise an HTTP request is sent and returned.
    /// </summary>
    public static BestHTTP.HTTPRequest LoadImage(string url, UnityEngine.GameObject go, string senceName)
    {
        BestHTTP.HTTPRequest tempReq = null;
        RuntimeImage runtimeImage = go.GetComponent<RuntimeImage>();
        if (runtimeImage != null)
        {
            runtimeImage.Download(url, senceName);
        }
        else
        {
            tempReq = SC_API.LoadImage(url, go);
        }
        return tempReq;
    }

    public static BestHTTP.HTTPRequest LoadImage(string url, UnityEngine.GameObject go, Action<bool> callback, bool useCache)
    {
        // Objects with a RuntimeImage always go through that component under the "hall" scene
        // name, so callback and useCache are ignored for them.
        RuntimeImage runtimeImage = go.GetComponent<RuntimeImage>();
        if (runtimeImage != null)
        {
            return SC_API.LoadImage(url, go, "hall");
        }
        BestHTTP.HTTPRequest tempReq = new BestHTTP.HTTPRequest(new Uri(url),
         (BestHTTP.HTTPRequest req, BestHTTP.HTTPResponse resp) =>
         {
             if (resp == null)
             {
                 return;
             }
             string errMsg;
             switch (req.State)
             {
                 // The request finished without any problem.
                 case BestHTTP.HTTPRequestStates.Finished:
                     {
                         if (resp.IsSuccess)
                         {
                             // Unity's bool test on go is false once the object is destroyed, so a
                             // reply that arrives after destruction is dropped.
                             if (go)
                             {
                                 UnityEngine.UI.RawImage img = go.GetComponent<UnityEngine.UI.RawImage>();
                                 if (img)
                                 {
                                     // The 0×0 texture is a placeholder that LoadImage resizes to
                                     // the decoded image. No mipmaps are made, and Clamp stops the
                                     // edges from wrapping.
                                     Texture2D texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
                                     texture.wrapMode = TextureWrapMode.Clamp;
                                     texture.LoadImage(resp.Data);
                                     img.texture = texture;
                                     // The callback is only ever invoked with true, after a
                                     // successful load into a RawImage. Failures are only logged.
                                     if (callback != null)
                                     {
                                         callback(true);
                                     }
                                 }
                             }
                         }
                     }
                     break;
                 // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
                 case BestHTTP.HTTPRequestStates.Error:
                     errMsg = "Request Finished with Error! " + (req.Exception != null ? (req.Exception.Message + "\n" + req.Exception.StackTrace) : "No Exception");
                     UnityEngine.Debug.LogError(errMsg + req.Uri);
                     break;

                 // The request aborted, initiated by the user.
                 case BestHTTP.HTTPRequestStates.Aborted:
                     errMsg = "Request Aborted!" + req.Uri;
                     UnityEngine.Debug.LogWarning(errMsg);
                     break;

                 // Ceonnecting to the server is timed out.
                 case BestHTTP.HTTPRequestStates.ConnectionTimedOut:
                     errMsg = "Connection Timed Out!" + req.Uri;
                     UnityEngine.Debug.LogError(errMsg);
                     break;

                 // The request didn't finished in the given time.
                 case BestHTTP.HTTPRequestStates.TimedOut:
                     errMsg = "Processing the request Timed Out!" + req.Uri;
                     UnityEngine.Debug.LogError(errMsg);
                     break;
             }
         });

        // useCache false bypasses BestHTTP's cache for this request only.
        tempReq.DisableCache = !useCache;
        tempReq.Send();
        return tempReq;
    }

    public static void testMultiDelegate(string abc, callBackString cb)
    {
        // Passes the same string as all three callback arguments.
        cb(abc, abc, abc);
    }

    public static void testMultiDelegate2(string abc, callBackString cb)
    {
        GameObject go = new GameObject();
        // The object is destroyed right after the callback returns. Unity's Destroy takes effect
        // at the end of the frame, so the callback can use it synchronously but should not keep
        // it.
        cb(abc, abc, go);
        UnityEngine.GameObject.Destroy(go);
    }
    public static void testMultiDelegate3(string abc, callBackString cb)
    {
        GameObject go = new GameObject();
        // Same as testMultiDelegate2, except that the object carries an SC_LuaBehaviour while the
        // callback runs.
        go.AddComponent<SC_LuaBehaviour>();
        cb(abc, abc, go);
        UnityEngine.GameObject.Destroy(go);
    }
    public static void testMultiDelegate4(string abc, callBackString cb)
    {
        GameObject go = new GameObject();
        cb(abc, abc, go);
        UnityEngine.GameObject.Destroy(go);
    }
    /// <summary>
    /// 请求
    /// </summary>
    /// <param name="url"></param>
    /// <param name="onRequestFinished"></param>
    /// <returns></returns>
    public static BestHTTP.HTTPRequest SendRequest(string url, LuaTable data, BestHTTP.OnRequestFinishedDelegate onRequestFinished)
    {
        // Sends a GET request, with data appended to the URL as a query string.
        return SendRequest(url, data, onRequestFinished, BestHTTP.HTTPMethods.Get);
    }

	/// <summary>
    /// Post请求
    /// </summary>
    /// <param name="url"></param>
    /// <param name="onRequestFinished"></param>
    /// <returns></returns>
    public static BestHTTP.HTTPRequest SendRequest1(string url, LuaTable data, BestHTTP.OnRequestFinishedDelegate onRequestFinished)
    {
        // Sends a POST request, with data sent as form fields or binary fields.
        return SendRequest(url, data, onRequestFinished, BestHTTP.HTTPMethods.Post);
    }
    /// <summary>
    /// 请求
    /// </summary>
    /// <param name="url"></param>
    /// <param name="method"></param>
    /// <param name="onRequestFinished"></param>
    /// <returns></returns>
    public static BestHTTP.HTTPRequest SendRequest(string url, LuaTable data, BestHTTP.OnRequestFinishedDelegate onRequestFinished, BestHTTP.HTTPMethods method)
    {
        // For GET, data is url-encoded into the query. A URL without a query gets "?a=1", and one
        // that already has a query gets "&a=1".
        if (method == BestHTTP.HTTPMethods.Get && data != null)
        {
            var postForm = new BestHTTP.Forms.HTTPUrlEncodedForm();
            foreach (LuaTable.TablePair pair in data)
            {
                // Each key must be a string. A key of any other type throws an invalid cast
                // exception.
                postForm.AddField((string)pair.key, pair.value.ToString());
            }
            if(postForm.Fields != null)
            {
                var separator= string.Empty;
                var uri= new Uri(url);
                if(uri.Query.Length==0)
                {
                    separator = "?";
                }
                else
                {
                    separator = "&";
                }
                url = string.Format("{0}{1}{2}", uri.AbsoluteUri, separator, System.Text.Encoding.UTF8.GetString(postForm.GetData()));
                // Clearing data stops the fields from being added to the request a second time
                // below.
                data = null;
            }
        }
        BestHTTP.HTTPRequest Req = new BestHTTP.HTTPRequest(new Uri(url), method, onRequestFinished);
        if (data != null)
        {
            foreach (LuaTable.TablePair pair in data)
            {
                // byte[] values are attached as binary data, and every other value is sent as its
                // string form.
                if(pair.value.GetType()== typeof(byte[]))
                {
                    Req.AddBinaryData((string)pair.key, (byte[])pair.value);
                }
                else
                {
                    Req.AddField((string)pair.key, pair.value.ToString());
                }
            }
        }
        Req.Send();
        return Req;
    }

    /// <summary>
    /// 移动文件，首次更新将包里文件拷贝到可读写目录
    /// </summary>
    public static bool MoveFiles(LuaTable list, string SourceDir)
    {
        // Moves each listed relative path from SourceDir into the data path, creating folders as
        // needed. It returns false only for a null list.
        if (list == null)
        {
            return false;
        }
        string UpdateTargetFilePath = Util.GetDataPath();

        foreach (LuaTable.TablePair pair in list)
        {
            //创建文件夹
            string dstPath = UpdateTargetFilePath + pair.key;
            string dir = System.IO.Path.GetDirectoryName(dstPath);
            // A file is only replaced by the one moved in.
            if (System.IO.File.Exists(dstPath) && System.IO.File.Exists(SourceDir + pair.key))
            {
                // File.Move throws when the target exists, so the old copy has to go first. A
                // source-less key leaves the existing target in place.
                System.IO.File.Delete(dstPath);
            }
            if (!System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }

            string oldFilePath = SourceDir + pair.key;
            if (System.IO.File.Exists(oldFilePath))
            {
                System.IO.File.Move(oldFilePath, dstPath);
            }
        }

        return true;
    }
    /// <summary>
    /// 清除文件夹
    /// </summary>
    /// <param name="SourceDir"></param>
    /// <returns></returns>
    public static bool DeleteDirctory(string SourceDir)
    {
        // Deletes the folder and everything in it. DirectoryInfo.Delete throws when the folder
        // does not exist, so true means the deletion happened.
        System.IO.DirectoryInfo dinfo = new System.IO.DirectoryInfo(SourceDir);
        dinfo.Delete(true);
        return true;
    }

    public static void ChangeBtyeToString(string path)
    {
        string preString = System.IO.File.ReadAllText(path);

        // Group 1 records every repetition, so Captures holds each eight-character run of 0s and
        // 1s in the first match. For example, "0100000101000010" gives two captures, 65 and 66.
        var res = System.Text.RegularExpressions.Regex.Match(preString, @"([01]{8})+");  
        var bytesStr = res.Groups[1].Captures;  
        Byte[] bytes = new Byte[bytesStr.Count];  
        for(int i = 0; i < bytesStr.Count; i++){  
            bytes[i] = Convert.ToByte(bytesStr[i].Value, 2);  
        }  
       System.IO.File.WriteAllText (path, preString, System.Text.Encoding.UTF8);
    }

    /// <summary>
    /// 清除缓存
    /// </summary>
    public static void CleanCache()
    {
        // Clears Unity's asset bundle cache.
        UnityEngine.Caching.CleanCache();
    }

    /// <summary>
    /// 下载单个文件
    /// </summary>
    public static BestHTTP.HTTPRequest DownLoad(string src, string SavePath, BestHTTP.OnDownloadProgressDelegate progressHander, Action<bool> callback)
    {
        Debug.Log("src   :" + src);
        Debug.Log("savePath   :" + SavePath);
        // Partial data collects in a temp file named by the MD5 of the URL, so repeated calls for
        // the same URL resume the same file.
        string tmpFile = Util.GetDataPath() + Util.md5(src);
        Debug.Log(tmpFile);
        string status = string.Empty;

        string dir = System.IO.Path.GetDirectoryName(SavePath);
        if (!System.IO.Directory.Exists(dir))
        {
            System.IO.Directory.CreateDirectory(dir);
        }
        BestHTTP.HTTPRequest req = new BestHTTP.HTTPRequest(new Uri(src),
            (BestHTTP.HTTPRequest request, BestHTTP.HTTPResponse resp) =>
            {
                // A failed request has no response, and an error reply's body is no part of the file.
                List<byte[]> fragments = resp == null || !resp.IsSuccess ? null : resp.GetStreamedFragments();
                if (fragments != null && fragments.Count > 0)
                {
                    // Each callback appends the fragments that arrived since the last one. The
                    // offset saved in PlayerPrefs grows by the same byte count, so a restarted
                    // download asks the server for the rest.
                    using (var res = new System.IO.FileStream(tmpFile, System.IO.FileMode.Append))
                    {
                        for (int i = 0; i < fragments.Count; i++)
                        {
                            res.Write(fragments[i], 0, fragments[i].Length);
                        }
                    }
                    int DownloadProgress = UnityEngine.PlayerPrefs.GetInt(src + "DownloadProgress");
                    for (int i = 0; i < fragments.Count; i++)
                    {
                        DownloadProgress += fragments[i].Length;
                    }
                    UnityEngine.PlayerPrefs.SetInt(src + "DownloadProgress", DownloadProgress);
                    UnityEngine.PlayerPrefs.Save();
                }

                switch (request.State)
                {
                    case BestHTTP.HTTPRequestStates.Finished:
                        if (resp.IsSuccess)
                        {
                            Debug.Log("success");
                            // The callback runs again as streaming continues. Only the last call
                            // moves the finished temp file to SavePath and clears the saved
                            // offset.
                            if (resp.IsStreamingFinished)
                            {
                                System.IO.File.Move(tmpFile, SavePath);
                                PlayerPrefs.DeleteKey(src + "DownloadProgress");
                                PlayerPrefs.Save();
                                callback(true);
                            }
                        }
                        else
                        {
                            status = string.Format("Request finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}",
                                                      resp.StatusCode,
                                                      resp.Message,
                                                      resp.DataAsText);
                            Debug.LogWarning(status);
                            callback(false);
                        }
                        break;
                    case BestHTTP.HTTPRequestStates.Error:
                        status = "Request Finished with Error! " + (request.Exception != null ? (request.Exception.Message + "\n" + request.Exception.StackTrace) : "No Exception");
                        Debug.LogError(status);
                        callback(false);
                        break;
                    case BestHTTP.HTTPRequestStates.Aborted:
                        status = "Request Aborted!";
                        Debug.LogWarning(status);
                        callback(false);
                        break;
                    case BestHTTP.HTTPRequestStates.ConnectionTimedOut:
                        status = "Connection Timed Out!";
                        Debug.LogError(status);
                        callback(false);
                        break;
                    case BestHTTP.HTTPRequestStates.TimedOut:
                        status = "Processing the request Timed Out!";
                        Debug.LogError(status);
                        callback(false);
                        break;
                }
            });

        // A Range header is sent only when both the temp file and a saved offset exist. Otherwise
        // the offset is reset to 0.
        if (System.IO.File.Exists(tmpFile))
        {
            if (PlayerPrefs.HasKey(src + "DownloadProgress"))
                req.SetRangeHeader(PlayerPrefs.GetInt(src + "DownloadProgress"));
            else
                PlayerPrefs.SetInt(src + "DownloadProgress", 0);
        }
        else
        {
            PlayerPrefs.SetInt(src + "DownloadProgress", 0);
        }

        if (System.IO.File.Exists(SavePath))
        {
            // Any old copy at SavePath is removed before sending, since File.Move at the end
            // throws when the target exists.
            System.IO.File.Delete(SavePath);
        }

        req.DisableCache = true;
        // Streaming with 1024-byte fragments makes BestHTTP deliver the body in pieces, which the
        // callback appends to the temp file.
        req.UseStreaming = true;
        req.StreamFragmentSize = 1024;
        req.OnProgress = progressHander;
        req.Send();
        return req;
    }

    public static void RC4(ref byte[] input)
    {
        // The native routine works on the array in place. Its return value is not used.
        int l = rc4(input, input.Length);
    }
}

/// <summary>
/// A MonoBehaviour singleton whose only job is hosting the coroutines that the static SC_API
/// methods start.
/// </summary>
[CustomLuaClass]
public class _SC_API : MonoBehaviour
{
    private static _SC_API mInst;

    public static _SC_API GetInstance()
    {
        if (mInst == null)
        {
            // A scene instance is reused if one exists. Otherwise one is created only in play mode
            // and kept across scene loads, and outside play mode the result can be null.
            mInst = FindObjectOfType(typeof(_SC_API)) as _SC_API;
            if (mInst == null && Application.isPlaying)
            {
                GameObject go = new GameObject("_SC_API");
                DontDestroyOnLoad(go);
                mInst = go.AddComponent<_SC_API>();
            }
        }
        return mInst;
    }
}
