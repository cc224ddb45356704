/*
 * Tests the small UI helpers on their own: the alert box, the loading bar, the turn light and the
 * seat's gold-change popup. Each test resets the engine, creates the component or prefab it needs,
 * then runs fixed frames and checks text, enabled flags or transforms.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests
{
    /// <summary>
    /// Runs fixed frames of 0.02 s by default, with no sleeping.
    /// </summary>
    static void Run(float seconds, float frame = 0.02f)
    {
        for (float t = 0; t < seconds; t += frame)
            Engine.Frame(frame);
    }

    [Fact]
    public void AlertBoxShowsItsMessageAndOkRunsTheCallbackAndRemovesIt()
    {
        Engine.Reset();
        // Creates a root named Anchor before showAlertBox is called.
        Engine.Root("Anchor");
        bool called = false;

        GameAlertPanel.showAlertBox("Table is full", () => called = true);
        GameAlertPanel panel = GameAlertPanel.gameAlertPanel.GetComponent<GameAlertPanel>();
        Run(0.5f);

        Assert.Equal("Table is full", panel.messageLabel.Text);
        Engine.Click(panel.okButtonHelper.gameObject);
        Assert.True(called);
        // Unity's == treats a destroyed component as null, while Assert.Null checks the reference
        // itself. So the destroyed panel is tested with ==.
        Assert.True(panel == null);
        Assert.Null(GameAlertPanel.gameAlertPanel);
    }

    [Fact]
    public void LoadingBarFillsToFullAndThenShowsItsCancelButton()
    {
        Engine.Reset();
        LoadingData loading = Engine.Root("Loading").AddComponent<LoadingData>();
        // The cancel button starts hidden, so the test can see it being turned on.
        loading.cancleButt.SetActive(false);

        // After 3 s the bar shows 49%. After 6.2 s in all it is full and the cancel button is
        // shown.
        Run(3f);
        Assert.Equal("49%", loading.num.text);
        Assert.False(loading.cancleButt.activeSelf);

        Run(3.2f);
        Assert.Equal("100%", loading.num.text);
        Assert.Equal(1f, loading.progress.fillAmount);
        Assert.True(loading.cancleButt.activeSelf);
    }

    [Fact]
    public void TurnLightPointsAtTheSeatItIsSwitchedTo()
    {
        Engine.Reset();
        BJGameLightController light = Engine.Root("Light").AddComponent<BJGameLightController>();
        Run(0.1f);
        // The light stays off until a seat is switched to.
        Assert.False(light.light.enabled);

        light.switchLight(3);
        Assert.True(light.light.enabled);
        // Seat 3 points at 0 degrees right away.
        Assert.Equal(0f, light.transform.localEulerAngles.z, 1);

        light.switchLight(5);
        Run(0.5f);
        // After a switch to seat 5 and 0.5 s, the light points at 286 degrees.
        Assert.Equal(286f, light.transform.localEulerAngles.z, 1);

        light.switchLight(0);
        // Switching to seat 0 turns the light off.
        Assert.False(light.light.enabled);
    }
}

public class GoldChangeTests
{
    /// <summary>
    /// Each call resets the engine and makes a new popup from the prefab, so the second Show in a
    /// test starts from nothing.
    /// </summary>
    static BJGoldChange Show(long change)
    {
        Engine.Reset();
        var go = (GameObject)Object.Instantiate(Resources.Load("GamePrefab/BjGameChangeGoldPrefab"));
        BJGoldChange gold = go.GetComponent<BJGoldChange>();
        gold.showChange(change);
        return gold;
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f)
            Engine.Frame(0.02f);
    }

    [Fact]
    public void SeatShowsAGainFadingInAsItFloatsUpThenGoes()
    {
        BJGoldChange gold = Show(1500);
        Assert.True(gold.addGolds.enabled && gold.winbg.enabled);
        Assert.False(gold.jianGolds.enabled || gold.losebg.enabled);
        Assert.Equal("+1,500", gold.addGolds.text);

        Run(0.7f);
        // After 0.7 s the gain has faded fully in and risen above y = 40. By 1.4 s the popup is
        // destroyed, which the test checks with Unity's null comparison.
        Assert.Equal(1f, gold.addGolds.color.a);
        Assert.True(gold.transform.localPosition.y > 40);

        Run(0.7f);
        Assert.True(gold == null);
    }

    [Fact]
    public void SeatShowsALossAndNothingForNoChange()
    {
        BJGoldChange gold = Show(-2500);
        Assert.True(gold.jianGolds.enabled && gold.losebg.enabled);
        Assert.False(gold.addGolds.enabled || gold.winbg.enabled);
        Assert.Equal("-2,500", gold.jianGolds.text);

        // A change of 0 shows neither text, and the popup is destroyed within 0.2 s.
        gold = Show(0);
        Run(0.2f);
        Assert.True(gold == null);
    }
}
