// The host's part, in place of the Unity player: registers the scene builders, loads the first scene,
// runs frames in real time (30 a second) against the servers' stand-in and takes commands from standard
// input: click <path>, type <path> <text or slider value>, wait <seconds>,
// dump [path], server <socket> <head> <json>, lua <file>, quit.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using SLua;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// One frame's step in seconds. Main adds it to an absolute schedule (next) instead of sleeping
    /// a fixed time, so a late frame shortens the following sleep and the frame count keeps pace
    /// with the clock: after 3 seconds about 90 frames have run.
    /// </summary>
    const float FrameTime = 1f / 30f;
    /// <summary>
    /// Started once in Main; the server command pushes frames to its connected clients through it.
    /// </summary>
    static ServerStandIn server;
    /// <summary>
    /// Created at the first lua command and then kept, so every later script runs in the same Lua
    /// state and sees the globals that earlier ones left.
    /// </summary>
    static LuaSvr lua;

    static void Main(string[] args)
    {
        // Walks up from the build output folder to the first folder that holds Game.csproj; if
        // none is found, the loop ends at the file system root, which then becomes RootFolder.
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Game.csproj")) && Directory.GetParent(root) != null)
            root = Directory.GetParent(root).FullName;
        Engine.RootFolder = root;
        Engine.DataFolder = Path.Combine(root, "data");
        server = ServerStandIn.Start();
        PointConfigsAt(server.HttpUrl);
        Console.WriteLine("servers' stand-in: HTTP " + server.HttpUrl + ", sockets table " + server.Port("table") +
            ", task " + server.Port("task") + ", chat " + server.Port("chat"));
        Scenes.Register();
        // A scene name given as the first argument overrides Scenes.First.
        Application.LoadLevel(args.Length > 0 ? args[0] : Scenes.First);

        var commands = new BlockingCollection<string>();
        // Console.ReadLine blocks, so input is read on its own thread and handed over through the
        // queue while the main loop keeps running frames; when input ends a quit is queued so the
        // loop stops, and IsBackground keeps the blocked thread from holding the process open.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.Add("quit");
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        double next = 0, waitUntil = 0;
        while (true)
        {
            // Every command already queued runs before the next frame, but none is taken until the
            // clock reaches waitUntil. Example: wait 2 taken at 5.0 seconds sets waitUntil to 7.0,
            // so the commands after it stay queued while about 60 frames run.
            while (clock.Elapsed.TotalSeconds >= waitUntil && commands.TryTake(out string command))
            {
                if (command.Trim() == "quit") return;
                waitUntil = Run(command.Trim(), clock.Elapsed.TotalSeconds);
            }
            Engine.Frame(FrameTime);
            next += FrameTime;
            // When a frame ran late, sleep is negative and the next frame starts at once, so
            // frames run back to back until the schedule is caught up.
            double sleep = next - clock.Elapsed.TotalSeconds;
            if (sleep > 0) Thread.Sleep(TimeSpan.FromSeconds(sleep));
        }
    }

    /// <summary>
    /// Points Configs.HttpServerUrl and every URL derived from it at the stand-in (a setting made here;
    /// the hosts named in Configs.cs stay as they are).
    /// </summary>
    static void PointConfigsAt(string url)
    {
        // Read before the loop, because the loop also rewrites HttpServerUrl itself. Every public
        // static string that starts with it keeps its tail: a field holding HttpServerUrl followed
        // by /login becomes url followed by /login.
        string named = Configs.HttpServerUrl;
        foreach (FieldInfo f in typeof(Configs).GetFields(BindingFlags.Public | BindingFlags.Static))
            if (f.GetValue(null) is string value && value.StartsWith(named)) f.SetValue(null, url + value.Substring(named.Length));
    }

    /// <summary>Runs one command; answers the time until which the next command waits.</summary>
    static double Run(string command, double now)
    {
        // At most three words, so the text after the path keeps its spaces: type Panel/Name hello
        // world gives type, Panel/Name and hello world. A path therefore cannot hold a space.
        string[] words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return now;
        // The second word is looked up as a path for every command; wait, server and lua simply
        // ignore the result.
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        switch (words[0])
        {
            case "wait":
                // The next command is held until now plus these seconds, while the frames go on.
                return now + double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
            case "click":
                if (target == null) Console.WriteLine("no active object " + words[1]);
                else Engine.Click(target);
                break;
            case "type":
                // A slider wins over an input field on the same object, and only the first slider
                // is set.
                Slider[] sliders = target == null ? new Slider[0] : target.GetComponents<Slider>();
                InputField field = target == null || sliders.Length > 0 ? null : target.GetComponent<InputField>();
                // The value is parsed with the invariant culture, so 0.5 reads the same whatever
                // the machine's locale.
                if (sliders.Length > 0)
                {
                    // A slider is dragged to the value and let go.
                    sliders[0].value = float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture);
                    UnityEngine.EventSystems.ExecuteEvents.Execute(target, new UnityEngine.EventSystems.PointerEventData(), UnityEngine.EventSystems.ExecuteEvents.pointerUpHandler);
                }
                else if (field == null) Console.WriteLine("no input field at " + (words.Length > 1 ? words[1] : ""));
                else
                {
                    // With no text after the path the field is emptied. onEndEdit is invoked by
                    // hand because setting text does not end an edit, and listeners that act on a
                    // finished entry wait for that event.
                    field.text = words.Length > 2 ? words[2] : "";
                    field.onEndEdit.Invoke(field.text);
                }
                break;
            case "dump":
                // A path that finds nothing is reported; with no path every visible root is
                // dumped, and the HideInHierarchy test leaves out hidden hosts such as the one
                // HTTPRequest creates with HideAndDontSave.
                if (words.Length > 1 && target == null) Console.WriteLine("no active object " + words[1]);
                else if (target != null) Dump(target.transform, 0);
                else
                {
                    Console.WriteLine("scene " + Application.loadedLevelName);
                    foreach (GameObject go in Engine.SceneObjects())
                        if (go.transform.parent == null && go.activeSelf && (go.hideFlags & HideFlags.HideInHierarchy) == 0) Dump(go.transform, 1);
                }
                break;
            case "server":
                // Split again, into four, so the JSON keeps its spaces; the socket name must be
                // one of ServerStandIn.Sockets, and Push answers how many clients got the frame.
                string[] frame = command.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
                if (frame.Length < 4 || Array.IndexOf(ServerStandIn.Sockets, frame[1]) < 0) Console.WriteLine("usage: server <table|task|chat> <head> <json>");
                else Console.WriteLine("sent to " + server.Push(frame[1], frame[2], frame[3]) + " " + frame[1] + " client(s)");
                break;
            case "lua":
                if (words.Length < 2 || !File.Exists(words[1])) Console.WriteLine("no Lua file " + (words.Length > 1 ? words[1] : ""));
                else
                {
                    if (lua == null)
                    {
                        lua = new LuaSvr();
                        // Lua's print writes through C's stdout: a line at a time keeps it in order with ours.
                        lua.doString("io.stdout:setvbuf('line')");
                    }
                    // A Lua error is printed instead of ending the host.
                    try { lua.start(words[1]); }
                    catch (Exception e) { Console.WriteLine("Lua error: " + e.Message); }
                }
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                break;
        }
        return now;
    }

    /// <summary>The active object at a path of names; "name[2]" is the second active one of that name.</summary>
    static GameObject Find(string path)
    {
        Transform at = null;
        foreach (string part in path.Split('/'))
        {
            // Example: Card[2] gives b = 4, name Card and n = 2, while a part without brackets
            // gives n = 1. The search starts at the roots, where at is null and parent == null
            // matches.
            int b = part.IndexOf('['), n = b < 0 ? 1 : int.Parse(part.Substring(b + 1).TrimEnd(']'));
            string name = b < 0 ? part : part.Substring(0, b);
            Transform next = null;
            foreach (GameObject go in Engine.SceneObjects())
                if (go.transform.parent == at && go.name == name && go.activeInHierarchy && --n == 0) { next = go.transform; break; }
            // A step that matches nothing ends the search with null.
            if ((at = next) == null) return null;
        }
        return at.gameObject;
    }

    /// <summary>Prints the active objects under t with their place, scripts, texts, sprites and values.</summary>
    static void Dump(Transform t, int depth)
    {
        // Two spaces per level; the position is shown only when x or y is not zero, with at most
        // one decimal.
        var line = new StringBuilder(new string(' ', depth * 2) + t.name);
        Vector3 p = t.localPosition;
        if (p.x != 0 || p.y != 0) line.Append(" at=(" + p.x.ToString("0.#") + "," + p.y.ToString("0.#") + ")");
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            // Remembered so that the off mark below follows only a component that wrote something:
            // a disabled Text prints text="..." off, while a disabled component from the engine's
            // own assembly that is not listed prints nothing.
            int length = line.Length;
            if (c is Text text) line.Append(" text=\"" + text.text + "\"");
            else if (c is Image image) line.Append(" sprite=" + (image.sprite ? image.sprite.name : "none") + (image.fillAmount < 1 ? " fill=" + image.fillAmount.ToString("0.00") : "") + (image.color.a < 1 ? " alpha=" + image.color.a.ToString("0.00") : ""));
            else if (c is RawImage raw) line.Append(" texture=" + (!raw.texture ? "none" : raw.texture.name != "" ? raw.texture.name : raw.texture.width + "x" + raw.texture.height));
            else if (c is Toggle toggle) line.Append(toggle.isOn ? " on" : " off");
            else if (c is Slider slider) line.Append(" value=" + slider.value);
            else if (c is InputField input) line.Append(" input=\"" + input.text + "\"");
            else if (c is CanvasGroup group) line.Append(" alpha=" + group.alpha);
            else if (c is UILabel label) line.Append(" label=\"" + label.text + "\"" + (label.lineWidth > 0 ? " width=" + label.lineWidth : ""));
            else if (c is UISysFontLabel sysLabel) line.Append(" label=\"" + sysLabel.Text + "\"");
            else if (c is UISprite sprite) line.Append(" sprite=" + sprite.spriteName);
            else if (c is UIPanel clip && clip.clipRange.w != 0) line.Append(" clip=" + clip.clipRange.z + "x" + clip.clipRange.w);
            else if (c is Collider collider && !collider.enabled) line.Append(" collider off");
            else if (!(c is Transform) && c.GetType().Assembly != typeof(Engine).Assembly) line.Append(" [" + c.GetType().Name + "]");
            if (line.Length > length && c is Behaviour b && !b.enabled) line.Append(" off");
        }
        Console.WriteLine(line);
        // Only children that are active themselves are followed, the same test the root dump
        // applies.
        foreach (Transform child in t)
            if (child.gameObject.activeSelf) Dump(child, depth + 1);
    }
}
