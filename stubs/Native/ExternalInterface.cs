// Stand-in for ExternalInterface, the bridge to the native app shell: the store lists no products and
// nothing is paid; every call (analytics among them) is recorded.
using System;
using System.Collections.Generic;

public static class ExternalInterface
{
    /// <summary>The store's product list request.</summary>
    const int StoreProducts = 6;

    /// <summary>Every call made, oldest first: the call id and its argument.</summary>
    public static readonly List<KeyValuePair<int, string>> Calls = new List<KeyValuePair<int, string>>();

    public static void callExtern(int id, string arg) { Calls.Add(new KeyValuePair<int, string>(id, arg)); }

    public static void callExtern(int id, Action<string> callback) { callExtern(id, callback, null); }

    public static void callExtern(int id, Action<string> callback, string json)
    {
        callExtern(id, json);
        if (id == StoreProducts && callback != null) callback("[]");
    }
}
