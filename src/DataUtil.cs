using System.Collections;

/// <summary>
/// Builds data tables in one expression.
/// </summary>
public static class DataUtil
{
    /// <summary>
    /// A table from key, value, key, value ...
    /// </summary>
    public static Hashtable Hash(params object[] keyValues)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < keyValues.Length; i += 2)
            table[keyValues[i]] = keyValues[i + 1];
        return table;
    }
}
