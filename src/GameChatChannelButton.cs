/*
 * A chat channel tab: clicking it passes channelIndex to the clicked delegate, and toNormal and
 * toSelected swap the background sprite and width, with isEnabled false while selected. Only the
 * public channel starts selected, and only when the ChatBGameObject object exists.
 */
using UnityEngine;

public class GameChatChannelButton : MonoBehaviour
{
    public enum ChannelType
    {
        PERSON=0,
        PUBLIC=1,
        WORLD=2
    };
    public GameObject background;
    public bool isEnabled=true;//点中标志
    public int channelIndex;


    // Use this for initialization
    void Start()
    {
        if (GameObject.Find("ChatBGameObject") == null)
        {
            return;
        }
        if (channelIndex == (int)ChannelType.PUBLIC)
        {
            toSelected();
        }

    }
    public delegate void Clicked(int index);
    public Clicked clicked;
    private void OnClick()
    {
        // A handler must be assigned before any click, since the delegate is invoked directly.
        clicked(channelIndex);
    }
    public void toNormal()
    {
        background.GetComponent<UISlicedSprite>().spriteName = "gameScene_ChatChannel_N";
        background.transform.localScale =new Vector3(47,24,0);
        background.GetComponent<UISlicedSprite>().MakePixelPerfect();
        isEnabled = true;
    }
    public void toSelected()
    {
        background.GetComponent<UISlicedSprite>().spriteName = "gameScene_ChatChannel_S";
        background.transform.localScale = new Vector3(59,24,0);
        background.GetComponent<UISlicedSprite>().MakePixelPerfect();
        isEnabled = false;
    }
    
}
