// Stand-in for NGUI's UIAtlas: the list of the named sprites packed in one texture (blank here, as the
// art is not here).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public class Sprite
    {
        public string name;
    }

    public List<Sprite> spriteList = new List<Sprite>();
}
