// Stand-in for NGUI's UILabel: a text widget; this project's copy reads and writes the text both as
// `text` and as `Text`.
public class UILabel : UIWidget
{
    string mText = "";
    public int lineWidth;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public string Text
    {
        get { return text; }
        set { text = value; }
    }
}
