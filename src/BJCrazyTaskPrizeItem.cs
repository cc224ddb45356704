using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prize panel of the crazy task: who won, and how many chips (pid "1") or stones (pid "2").
/// </summary>
public class BJCrazyTaskPrizeItem : MonoBehaviour
{
    public Text nameText;
    public Text countText;
    public GameObject chipIcon;
    public GameObject stoneIcon;

    public void SetPrizeData(BJGamePlayer player, long count, string pid)
    {
        nameText.text = player.player.nickname;
        countText.text = "+" + NumberUtil.formatAddDou(count.ToString());
        chipIcon.SetActive(pid == "1");
        stoneIcon.SetActive(pid == "2");
    }
}
