/*
 * Holds a title label reference; Start does nothing with it.
 */
using UnityEngine;

public class PixelReflectFontScript : MonoBehaviour
{
    public UILabel title;
    public void Start()
    { 
    }
}
