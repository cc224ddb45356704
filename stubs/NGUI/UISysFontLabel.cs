// Stand-in for the SysFont add-on's UISysFontLabel: an NGUI widget that draws its Text in a system font.
public class UISysFontLabel : UIWidget
{
    string mText = "";

    public string Text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}
