/*
 * Fills in one line of the chat list. Each setText overload writes the label text, stores the
 * channel in type and tints the labels by channel. The three overloads cover a message with no
 * sender, a message from a named sender, and a private message whose wording depends on its
 * direction. Awake links the line to the ChatBPanel draggable panel, so that object must exist
 * when a line is created.
 */
using UnityEngine;

public class GameChatTextLine : MonoBehaviour
{
    public GameObject nameLabel;
    public GameObject textLabel;

    /// <summary>
    /// Holds a ChannelType value as an int; setText overwrites it, and until then the line counts
    /// as a world message.
    /// </summary>
    public int type = (int)GameChatChannelButton.ChannelType.WORLD;
    // Use this for initialization
    void Awake()
    {
        // Lets a drag that starts on this line scroll the shared chat panel.
        gameObject.GetComponent<UIDragPanelContents>().draggablePanel = 
            GameObject.Find("ChatBPanel").GetComponent<UIDraggablePanel>();
    }
    void Start()
    {

    }

    /// <summary>
    /// 世界消息
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="channelType"></param>
	public void setText(string msg,int channelType)
    {
        textLabel.GetComponent<UILabel>().Text = msg;
        // The name label is emptied, so any earlier sender name on this line no longer shows.
        nameLabel.GetComponent<UILabel>().Text = string.Empty;
        type = channelType;
        // Only the text label is tinted here, and a channel outside 0 to 2 keeps the current
        // colour.
        if (channelType == (int)GameChatChannelButton.ChannelType.WORLD)
        {
            textLabel.GetComponent<UILabel>().color = new Color(0.365f, 0.482f, 0.512f);
        }
        else if (channelType == (int)GameChatChannelButton.ChannelType.PERSON)
        {
            textLabel.GetComponent<UILabel>().color = new Color(0.122f, 0.384f, 0.47f);
        }
        else if (channelType == (int)GameChatChannelButton.ChannelType.PUBLIC)
        {
            textLabel.GetComponent<UILabel>().color = new Color(0.078f, 0.259f, 0.306f);
        }
    }
    /// <summary>
    /// 公共消息
    /// </summary>
    /// <param name="textFromName"></param>
    /// <param name="msg"></param>
    /// <param name="channelType"></param>
    public void setText(string textFromName,string msg,int channelType)
    {
        // For sender "x" and msg "hi", the text reads "[x]:hi" and the name label "[x]".
        textLabel.GetComponent<UILabel>().Text = "["+textFromName+"]:" + msg;
        nameLabel.GetComponent<UILabel>().Text = "[" + textFromName + "]";
        type = channelType;
        // Both labels get the same tint per channel as in the single-label overload.
        if (channelType == (int)GameChatChannelButton.ChannelType.WORLD)
        {
            textLabel.GetComponent<UILabel>().color = new Color(0.365f, 0.482f, 0.512f);
            nameLabel.GetComponent<UILabel>().color = new Color(0.365f, 0.482f, 0.512f);
        }
        else if (channelType == (int)GameChatChannelButton.ChannelType.PERSON)
        {
            textLabel.GetComponent<UILabel>().color = new Color(0.122f, 0.384f, 0.47f);
            nameLabel.GetComponent<UILabel>().color = new Color(0.122f, 0.384f, 0.47f);
        }
        else if (channelType == (int)GameChatChannelButton.ChannelType.PUBLIC)
        {
            textLabel.GetComponent<UILabel>().color = new Color(0.078f, 0.259f, 0.306f);
            nameLabel.GetComponent<UILabel>().color = new Color(0.078f, 0.259f, 0.306f);
        }
    }
    /// <summary>
    /// 个人消息
    /// </summary>
    /// <param name="textFromName"></param>
    /// <param name="msg"></param>
    /// <param name="channelType"></param>
    public void setText(string textFromName, string msg, int channelType,int talkType)
    {
        //自身发言0=自己收到消息，1=自己发送消息
        if(talkType==0)
        {
            // talkType 0 is a received message: sender "x" with msg "hi" gives "[x]to您:hi".
            textLabel.GetComponent<UILabel>().Text = "[" + textFromName + "]to您:" + msg;
            nameLabel.GetComponent<UILabel>().Text = "[" + textFromName + "]";
        }
        else if(talkType==1)
        {
            // talkType 1 is a sent message, so textFromName is the recipient, placed after 您to.
            textLabel.GetComponent<UILabel>().Text = "您to[" + textFromName + "]:" + msg;
            nameLabel.GetComponent<UILabel>().Text = "您to[" + textFromName + "]";        
        }
        // A talkType other than 0 or 1 leaves both label texts unchanged, but type and colours are
        // still updated.
        type = channelType;
        if (channelType == (int)GameChatChannelButton.ChannelType.WORLD)
        {
            textLabel.GetComponent<UILabel>().color = new Color(0.365f, 0.482f, 0.512f);
            nameLabel.GetComponent<UILabel>().color = new Color(0.365f, 0.482f, 0.512f);
        }
        else if (channelType == (int)GameChatChannelButton.ChannelType.PERSON)
        {
            textLabel.GetComponent<UILabel>().color = new Color(0.122f, 0.384f, 0.47f);
            nameLabel.GetComponent<UILabel>().color = new Color(0.122f, 0.384f, 0.47f);
        }
        else if (channelType == (int)GameChatChannelButton.ChannelType.PUBLIC)
        {
            textLabel.GetComponent<UILabel>().color = new Color(0.078f, 0.259f, 0.306f);
            nameLabel.GetComponent<UILabel>().color = new Color(0.078f, 0.259f, 0.306f);
        }
    }



}
