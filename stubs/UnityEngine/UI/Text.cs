// Stand-in for UnityEngine.UI.Text: a label; its preferred size is estimated from the text and font size.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;

        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in (text ?? "").Split('\n')) longest = Mathf.Max(longest, line.Length);
                return longest * fontSize * 0.6f;
            }
        }

        public float preferredHeight { get { return (text ?? "").Split('\n').Length * fontSize * 1.2f; } }
    }
}
