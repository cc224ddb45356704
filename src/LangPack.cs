/// <summary>
/// Texts of the player's language, with a fallback for a key the language file lacks.
/// </summary>
public static class LangPack
{
    /// <summary>
    /// The language in use, e.g. "zh_CN" or "en_US".
    /// </summary>
    public static string defaultLang
    {
        get { return Localization.instance.currentLanguage; }
    }

    public static string getLang(string key, string fallback)
    {
        string text = Localization.instance.Get(key);
        return text == key ? fallback : text;
    }
}
