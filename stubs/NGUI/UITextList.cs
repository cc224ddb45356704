// Stand-in for NGUI's UITextList: a scrolling list of lines shown in textLabel, wrapped at maxWidth.
using UnityEngine;

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public float maxWidth;
}
