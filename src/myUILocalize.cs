using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class myUILocalize : MonoBehaviour
{
	/// <summary>
	/// Localization key.
	/// </summary>

	public string key;
	string mLanguage;
	/// <summary>
	/// Set in Start so that OnEnable does not localize before Start has run once.
	/// </summary>
	bool mStarted = false;

	/// <summary>
	/// Skips the work when the language already matches the one applied last.
	/// </summary>
	void OnLocalize (Localization loc) { if (mLanguage != loc.currentLanguage) Localize(); }

	/// <summary>
	/// Localize the widget on enable, but only if it has been started already.
	/// </summary>

	void OnEnable () { if (mStarted && Localization.instance != null) Localize(); }

	/// <summary>
	/// Localize the widget on start.
	/// </summary>

	void Start ()
	{
		mStarted = true;
		if (Localization.instance != null) Localize();
	}

	/// <summary>
	/// Force-localize the widget.
	/// </summary>

	public void Localize ()
	{
		Localization loc = Localization.instance;
		UIWidget w = GetComponent<UIWidget>();
		UILabel lbl = w as UILabel;
		UISysFontLabel sysLabel = w as UISysFontLabel;
		UISprite sp = w as UISprite;

		// If no localization key has been specified, use the label's text as the key
		if (string.IsNullOrEmpty(mLanguage) && string.IsNullOrEmpty(key) && lbl != null) key = lbl.text;

		// If we still don't have a key, use the widget's name as the key
		string val = string.IsNullOrEmpty(key) ? loc.Get(w.name) : loc.Get(key);

		if (lbl != null)
		{
			lbl.text = val;
		}
		else if (sp != null)
		{
			sp.spriteName = val;
			sp.MakePixelPerfect();
		}
		else if (sysLabel != null)
		{
			sysLabel.Text = val;
		}
		
		// Recording the language lets OnLocalize skip repeats and keeps the label text from being
		// taken as the key again.
		mLanguage = loc.currentLanguage;
	}
}
