/*
 * Runs xUnit tests of UI components against a simulated engine. Each test builds objects with
 * Engine.Root, attaches components, then advances time, clicks or drags, and checks the result.
 * Engine.Reset runs before and after every test so no objects carry over between tests. Tests that
 * change static state, such as the Configs strings or Console.Error, put it back in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Localized labels and the older NGUI widgets and test scripts.</summary>
public class WidgetTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for every test, so every test starts from a reset engine.
    /// </summary>
    public WidgetTests() { Engine.Reset(); }

    public void Dispose()
    {
        // ShippedLanguages may have pointed RootFolder at the project; restoring it keeps later
        // tests off the shipped language files.
        Engine.RootFolder = ".";
        Engine.Reset();
    }

    static void Run(float seconds)
    {
        // Steps in 0.02 s frames. Run(0.1f) gives about five frames, and float rounding decides
        // whether the step near 0.1 also runs.
        for (float t = 0; t < seconds; t += 0.02f)
            Engine.Frame(0.02f);
    }

    /// <summary>Reads the shipped language files of the project's root folder.</summary>
    static void ShippedLanguages()
    {
        string root = AppContext.BaseDirectory;
        // Walks up from the test output folder until it reaches the folder that holds Game.csproj.
        while (!File.Exists(Path.Combine(root, "Game.csproj")))
            root = Directory.GetParent(root).FullName;
        Engine.RootFolder = root;
    }

    [Fact]
    public void LabelShowsItsWidgetsNameInTheLanguageAndFollowsASwitch()
    {
        ShippedLanguages();
        Localization.instance.currentLanguage = "en_US";
        UILabel label = Engine.Root("banker").AddComponent<UILabel>();
        label.gameObject.AddComponent<myUILocalize>();
        // The frames let the localize component replace the label text with the entry for the
        // object's name.
        Run(0.1f);
        Assert.Equal("Banker", label.text);

        // Nothing runs between the switch and the check, so the label must update as soon as the
        // language is set.
        Localization.instance.currentLanguage = "zh_TW";
        Assert.Equal("banker", label.text);
        Localization.instance.currentLanguage = "en_US";
        Assert.Equal("Banker", label.text);
    }

    [Fact]
    public void VersionGoesToASystemFontLabelInTheLanguage()
    {
        var version = new GameObject("Version");
        UISysFontLabel label = version.AddComponent<UISysFontLabel>();
        version.AddComponent<VerBundle>();
        Run(0.1f);
        Assert.Equal("BlackJack Current Version:" + Configs.version, label.Text);
    }

    [Fact]
    public void PagerSwipesStepTheIndexWithinItsPagesAndAClickLoadsTheScene()
    {
        Engine.RegisterScene("Pages", () => { });
        Global.list_count = 2;
        Global.list_currentIndex = 0;
        Global.list_go_name = "Pages";
        GameObject pager = Engine.Root("Pager");
        pager.AddComponent<Move>();
        // With list_count 2 the index goes 0, 1, 2, and the third left drag leaves it at 2.
        for (int i = 0; i < 3; i++)
            UICamera.Drag(pager, new Vector2(-20, 0));
        Assert.Equal(2, Global.list_currentIndex);
        UICamera.Drag(pager, new Vector2(20, 0));
        Run(0.05f);
        Assert.Equal(1, Global.list_currentIndex);
        // Dragging alone never loads the scene. Only the click below loads the scene named by
        // list_go_name.
        Assert.NotEqual("Pages", Engine.LoadedScene);

        Engine.Click(pager);
        Run(0.05f);
        Assert.Equal("Pages", Engine.LoadedScene);
    }

    [Fact]
    public void TestAndLiveSwitchMovesTheUrlsBuiltFromTheHost()
    {
        // Takes a snapshot of every public static string on Configs, because the clicks below
        // rewrite the server URLs.
        FieldInfo[] fields = typeof(Configs).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(string)).ToArray();
        object[] kept = fields.Select(f => f.GetValue(null)).ToArray();
        try
        {
            WebCeShi test = Engine.Root("Test").AddComponent<WebCeShi>();
            WebCeShi live = Engine.Root("Live").AddComponent<WebCeShi>();
            // The test button keeps its default webButton, so each click rewrites the URLs from a
            // different host.
            live.webButton = WebCeShi.WebServer.Waiweb;
            Engine.Click(test.gameObject);
            Assert.Equal("http://test.gameserver.example/tencent/mobile/mobile.php?", Configs.HttpServerQQUrl);
            Engine.Click(live.gameObject);
            Assert.Equal("http://live.gameserver.example/main/avataragent.php?id=", Configs.HttpServerAvatarUrl);
            Assert.Equal("http://live.gameserver.example/main/personal.php", Configs.UserInfo);
        }
        finally
        {
            for (int i = 0; i < fields.Length; i++) fields[i].SetValue(null, kept[i]);
        }
    }

    [Fact]
    public void TouchTestHearsTouchesUntilItIsDestroyed()
    {
        var log = new StringWriter();
        TextWriter error = Console.Error;
        // The touch component writes its log to Console.Error, which is captured here and restored
        // even if the test fails.
        Console.SetError(log);
        try
        {
            GameObject touch = Engine.Root("EaseTouchTest");
            touch.AddComponent<UIEaseTouchTest>();
            Run(0.05f);
            Engine.Click(touch);
            Run(0.05f);
            UnityEngine.Object.Destroy(touch);
            Run(0.05f);
            Engine.Click(Engine.Root("Other"));
            Run(0.05f);
        }
        finally
        {
            Console.SetError(error);
        }
        // Exactly one line is expected: the click before Destroy is heard, and the later click on
        // Other is not.
        Assert.Single(log.ToString().Split('\n'), line => line.Contains("On_TouchStartClick"));
    }

    [Fact]
    public void EmotePanelButtonOpensThePanelAndClosesItAgain()
    {
        GameObject face = Engine.Root("Toolbar/emoMangerPanel/face");
        GameEmoPanelControlButton button = Engine.Root("EmoButton").AddComponent<GameEmoPanelControlButton>();
        // The button toggles face under the panel it is given, opening it on the first click and
        // closing it on the second.
        button.parentPanel = face.transform.parent.gameObject;
        face.SetActive(false);
        Engine.Click(button.gameObject);
        Assert.True(face.activeSelf);
        Engine.Click(button.gameObject);
        Assert.False(face.activeSelf);
    }

    [Fact]
    public void BoomBlowsUpWhatLiesAtItsTntAndLeavesAnExplosionThere()
    {
        Engine.Root("Table/TestBoom").AddComponent<TestBoom>();
        GameObject crate = Engine.Root("Table/Crate");
        crate.AddComponent<BoxCollider>();
        Run(0.05f);
        // Unity's overloaded == makes a destroyed object equal null, which shows the crate was
        // destroyed.
        Assert.True(crate == null);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
    }

    [Fact]
    public void OptionsPanelSlidesInFromItsButtonAndOutOnAClick()
    {
        GameObject button = Engine.Root("GamePanel/OptionsButton");
        BJGameOptionsController options = Engine.Root("GamePanel/OptionsPanel").AddComponent<BJGameOptionsController>();
        options.controllerButton = button;
        button.AddComponent<TestLight>().iPhoneOptionsController = options.gameObject;
        Run(0.1f);
        Assert.False(options.gameObject.activeSelf);

        Engine.Click(button);
        Run(0.3f);
        // The third argument compares to one decimal place, so the slide must have finished within
        // 0.3 s.
        Assert.Equal(134, options.transform.localPosition.y, 1);
        Assert.False(button.activeSelf);
        Engine.Click(options.gameObject);
        Run(0.3f);
        Assert.Equal(1000, options.transform.localPosition.y, 1);
        Assert.True(button.activeSelf);
    }
}
