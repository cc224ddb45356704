/*
 * Shows the one settings panel that matches the static _RoomSetPanel, which must be set before
 * Start since Start applies it through ChangeSetPanel. Exactly one of the three panels ends
 * active. Tapping boxButt slides this menu up to y 600 over 0.3 s and destroys it when the tween
 * completes.
 */
using UnityEngine;
using DG.Tweening;
public class BJGameMenuContral : MonoBehaviour
{
    public enum RoomSetPanel
    {
        bastRoomSet,
        normalRoomSet,
        gamblerdulRoomSet
    }
    public GameObject bastRoomPanel;
    public GameObject NormRoompanel;
    public UUIEventListener boxButt;
    public GameObject gamblerdulPanel;

    public static RoomSetPanel _RoomSetPanel = RoomSetPanel.normalRoomSet;

    public static BJGameMenuContral intance;
    void Awake()
    {
        intance = this;
    }
    // Use this for initialization
    void Start()
    {
        boxButt.onClick += MovePanel;
        ChangeSetPanel();
    }
    /// <summary>
    /// 面板消失
    /// </summary>
    public void MovePanel(GameObject obj)
    {
       SC_Tween.DOLocalMoveY(this.transform, 600, 0.3f, false).OnComplete(() =>
        {
            Destroy(this.gameObject);
        });
    }
    // 区分正常和高额场显示
    public void ChangeSetPanel()
    {
        // Logs the current choice before applying it.
        Debuger.LogError("_RoomSetPanel____" + _RoomSetPanel.ToString());
        NormRoompanel.SetActive(_RoomSetPanel == RoomSetPanel.normalRoomSet);
        bastRoomPanel.SetActive(_RoomSetPanel == RoomSetPanel.bastRoomSet);
        gamblerdulPanel.SetActive(_RoomSetPanel == RoomSetPanel.gamblerdulRoomSet);
    }
}
