/// <summary>
/// String helpers for server data.
/// </summary>
public static class StringTools
{
    /// <summary>
    /// Decodes %XX escapes; a '+' stays as it is.
    /// </summary>
    public static string urlDecode(string s)
    {
        return System.Uri.UnescapeDataString(s);
    }
}
