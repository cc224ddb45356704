using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cyrador.Game;

/// <summary>
/// The online players button: how many players the task server says are online, and a row for
/// each in its list.
/// </summary>
public class OnLinePlayerScript : MonoBehaviour
{
    public Text numTxt;
    public Transform grid;

    Dictionary<int, GameObject> items = new Dictionary<int, GameObject>();

    void Start()
    {
        processOnlineInit();
    }

    /// <summary>
    /// Rebuilds the rows from the hall's online list.
    /// </summary>
    public void processOnlineInit()
    {
        foreach (GameObject item in items.Values)
            Destroy(item);
        items.Clear();
        foreach (NChatInfo info in HallInfo.instance.onlineListSort.Values)
            AddOnlineItem(info);
        showNum();
    }

    public void AddOnlineItem(NChatInfo info)
    {
        deleteOnlineItem(info.uid);
        GameObject item = FPanelHelper.CloneObj(grid, "GamePrefab/onlinePlayerItem");
        item.name = info.uid.ToString();
        item.transform.Find("Text").GetComponent<Text>().text = info.uid.ToString();
        items[info.uid] = item;
        showNum();
    }

    public void deleteOnlineItem(int uid)
    {
        GameObject item;
        if (items.TryGetValue(uid, out item))
        {
            Destroy(item);
            items.Remove(uid);
        }
        showNum();
    }

    void showNum()
    {
        numTxt.text = items.Count.ToString();
        grid.GetComponent<UpdateGrid_WidthOrHight>().gridlayoutGroup();
    }
}
