// Stand-in for NGUI 2.x's Localization: the strings of the current language, read from the text file
// Resources/<language> ("key = value" lines; a value in double quotes keeps its outer spaces) when one
// ships, else each key answers itself. Switching the language broadcasts OnLocalize (and this project's
// UGUI_OnLocalize) to the scene.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
    static Localization mInstance;
    readonly Dictionary<string, string> mDictionary = new Dictionary<string, string>();
    string mLanguage;

    public static Localization instance
    {
        get
        {
            if (mInstance == null) mInstance = (Localization)FindObjectOfType(typeof(Localization));
            if (mInstance == null)
            {
                var go = new GameObject("_Localization");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<Localization>();
            }
            return mInstance;
        }
    }

    /// <summary>The language chosen last (kept in PlayerPrefs), en_US at first.</summary>
    public string currentLanguage
    {
        get
        {
            if (mLanguage == null) Load(PlayerPrefs.GetString("Language", "en_US"));
            return mLanguage;
        }
        set
        {
            if (mLanguage == value) return;
            Load(value);
            PlayerPrefs.SetString("Language", value);
            var roots = new List<GameObject>();
            foreach (GameObject go in Engine.SceneObjects())
                if (go.transform.parent == null) roots.Add(go);
            foreach (GameObject go in roots)
            {
                go.BroadcastMessage("OnLocalize", this, SendMessageOptions.DontRequireReceiver);
                go.BroadcastMessage("UGUI_OnLocalize", this, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public string Get(string key)
    {
        string val;
        if (currentLanguage != null && key != null && mDictionary.TryGetValue(key, out val)) return val;
        return key;
    }

    void Load(string language)
    {
        mLanguage = language;
        mDictionary.Clear();
        TextAsset asset = Resources.Load<TextAsset>(language);
        if (asset == null) return;
        foreach (string line in asset.text.Split('\n'))
        {
            int eq = line.IndexOf('=');
            if (eq <= 0 || line.TrimStart().StartsWith("//")) continue;
            string val = line.Substring(eq + 1).Trim();
            if (val.Length > 1 && val[0] == '"' && val[val.Length - 1] == '"') val = val.Substring(1, val.Length - 2);
            mDictionary[line.Substring(0, eq).Trim()] = val.Replace("\\n", "\n");
        }
    }
}
