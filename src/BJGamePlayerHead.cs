using UnityEngine;
using UnityEngine.UI;
using Cyrador.Game;

/// <summary>
/// The head of a seat: the player's name and gold, the chips bet on the seat this round, the ring
/// of the turn timer, the local player's mark, and the sit-down and add-chip effects.
/// </summary>
public class BJGamePlayerHead : MonoBehaviour
{
    public Text nameText;
    public Text goldText;
    public Image timeImage;
    public GameObject selfMark;

    /// <summary>
    /// The chips on the seat this round.
    /// </summary>
    public long betGold = 0;

    private Player _playerInfo;
    private bool isCounting;
    private float maxTime;
    private float leftTime;

    public Player playerInfo
    {
        get { return _playerInfo; }
        set
        {
            _playerInfo = value;
            nameText.text = value.nickname;
            updateGold();
        }
    }

    void Awake()
    {
        timeImage.enabled = false;
        selfMark.SetActive(false);
    }

    void Update()
    {
        if (!isCounting)
            return;
        leftTime -= Time.deltaTime;
        timeImage.fillAmount = leftTime / maxTime;
        if (leftTime <= 0)
            stopCount();
    }

    public void turnToSelf()
    {
        selfMark.SetActive(true);
        nameText.color = Color.yellow;
    }

    public void updateGold()
    {
        goldText.text = NumberUtil.formatLongNumber(playerInfo.golds.ToString(), 6);
    }

    /// <summary>
    /// The ring drains over the seconds of the turn still left.
    /// </summary>
    public void startCount(int inMaxTime, int inCurrentTime)
    {
        maxTime = inMaxTime;
        leftTime = inMaxTime - inCurrentTime;
        timeImage.fillAmount = leftTime / maxTime;
        timeImage.enabled = true;
        isCounting = true;
    }

    public void stopCount()
    {
        isCounting = false;
        timeImage.enabled = false;
    }

    /// <summary>
    /// The gold swells and settles as chips come in.
    /// </summary>
    public void Addchip()
    {
        FPanelHelper.ButtEnlargeAnim(goldText.gameObject, new Vector3(1.3f, 1.3f, 1.3f), 0.15f);
    }

    /// <summary>
    /// A player sitting down grows into the seat.
    /// </summary>
    public void showEffect(bool isShow)
    {
        if (!isShow)
            return;
        transform.localScale = Vector3.zero;
        SC_Tween.DOScale(transform, Vector3.one, 0.3f);
    }
}
