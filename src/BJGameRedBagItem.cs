using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the red packet's winners list: who, how much, and when.
/// </summary>
public class BJGameRedBagItem : MonoBehaviour
{
    public class RedbagInfo
    {
        public string name;
        public string prize;
        public string time;
    }

    public Text nameTxt;
    public Text prizeTxt;
    public Text timeTxt;

    RedbagInfo info;

    public RedbagInfo redbaginfo
    {
        get { return info; }
        set
        {
            info = value;
            nameTxt.text = value.name;
            prizeTxt.text = value.prize;
            timeTxt.text = value.time;
        }
    }
}
