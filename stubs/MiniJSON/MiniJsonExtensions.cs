// Stand-in for the MiniJSON plug-in's extension: a Hashtable as JSON text.
using System.Collections;

public static class MiniJsonExtensions
{
    public static string toJson(this Hashtable table) { return MiniJSON.jsonEncode(table); }
}
