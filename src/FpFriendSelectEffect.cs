/*
 * Switches between two panels with a tab checkmark that slides between two fixed positions.
 * firstpress records which tab is active. FirstSelect and SecondSelect do nothing when their own
 * tab is already active; otherwise they tween the checkmark over 0.3 seconds, swap the panels and
 * set the introduction text.
 */
using UnityEngine;

public class FpFriendSelectEffect : MonoBehaviour {
    public GameObject checkmark;
    public GameObject DragPanel;
    public GameObject DragPanel1;

    public UILabel Introduction;
    public UILabel Introduction1;

    public GameObject CheckboxGolds;
    public GameObject agentLabel;
    private readonly Vector3 friendstart = new Vector3(200f, 192f, -1f);
    private readonly Vector3 topstart = new Vector3(356f, 192f, -1f);
    /// <summary>
    /// true means the first panel is the active one, which matches the panel Start shows.
    /// </summary>
    private bool firstpress = true;
    void Start () 
    {
        if (Introduction != null)
        {
            Introduction.text = Localization.instance.Get("Blackjackquestion");
            DragPanel.SetActive(true);
            DragPanel1.SetActive(false);
        }

        if (agentLabel!=null)
        {
            // The agent label is visible only when the HallInfo player's show_agent equals 1.
            agentLabel.SetActive(Cyrador.Game.HallInfo.instance.player.show_agent==1);
        }
    }

    public void FirstSelect()
    {
        // This is reset before the early return, so it is cleared even when the first tab is
        // already active.
        FPEmailReadDriver.ISReply = false;
        if (firstpress)
        {
            return;
        }
        TweenPosition tp = checkmark.AddComponent<TweenPosition>();
        tp.to = friendstart;
        tp.from = topstart;
        tp.duration = 0.3f;
        // Each switch adds a new TweenPosition, and destroyTween removes it when it finishes, so
        // tweens don't pile up on the checkmark.
        tp.onFinished += this.destroyTween;
        firstpress = true;
        DragPanel.SetActive(true);
        DragPanel1.SetActive(false);
        if (Introduction != null)
        {
            Introduction.text = Localization.instance.Get("Blackjackquestion");
        }

    }

    public void SecondSelect()
    {
        if (!firstpress)
        {
            return;
        }
        TweenPosition tp = checkmark.AddComponent<TweenPosition>();
        tp.to = topstart;
        tp.from = friendstart;
        tp.duration = 0.3f;
        tp.onFinished += this.destroyTween;
        firstpress = false;
        DragPanel.SetActive(false);
        DragPanel1.SetActive(true);

        if (Introduction != null)
        {
            Introduction1.text = Localization.instance.Get("BlackjackIntroduce");
        }
    }

    private void destroyTween(UITweener tween)
    {
        Destroy(tween);
    }
	void Update () 
    {
		
	}
}
