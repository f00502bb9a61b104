/*
 * Drives the game headlessly from text commands. Boot resets the engine loop, points persistent
 * data and the server address at the given values, seeds the random generator and turns the
 * children of the boot view into scene roots. Run parses one command and resolves its target
 * through Find, as a root path or a unique active name. It then simulates the input and ticks
 * three frames so the game reacts before the next line. Show walks the same roots to print what is
 * on screen, each line starting with a path Find can take back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part: boots the objects of the game's first scene from the view "Boot",
/// ticks frames of 1/30 s and runs a player's commands (click, press, drag, key, swipe, type,
/// wait, show, quit).
/// </summary>
public class GameHost
{
    public const float FrameTime = 1f / 30f;
    public const string BootView = "Boot";

    /// <summary>
    /// Every report, error and screen dump goes here; set another writer to capture them.
    /// </summary>
    public TextWriter Output = Console.Out;

    public void Boot(string dataDir, string serverUrl, int seed)
    {
        EngineLoop.Reset();
        Directory.CreateDirectory(dataDir);
        // Stored as a full path, so a relative dataDir resolves against the current directory at
        // boot time.
        Application.persistentDataPath = Path.GetFullPath(dataDir);
        if (!string.IsNullOrEmpty(serverUrl))
        {
            // After this the address always ends in "/", whether or not it was given with one; a
            // null or empty serverUrl leaves the configured address as it was.
            GlobalConfig.SERVER_URL = serverUrl.EndsWith("/") ? serverUrl : serverUrl + "/";
        }
        UnityEngine.Random.InitState(seed);
        // The boot view holds the scene's root objects: it is cloned whole (so references between
        // them hold) and its children become the scene's roots.
        GameObject boot = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(BootView));
        // Child 0 is detached on each pass because unparenting shifts the rest down; stepping an
        // index instead would skip every other child.
        while (boot.transform.childCount > 0)
        {
            boot.transform.GetChild(0).SetParent(null);
        }
        // Only the emptied container is destroyed; its former children stay on as roots.
        UnityEngine.Object.Destroy(boot);
        Frames(2);
    }

    /// <summary>
    /// Frames run in real time, so replies from the network arrive as they would in play.
    /// </summary>
    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each frame sleeps (int)33.33 = 33 ms of wall time, then ticks with the full 1/30 s
            // step.
            System.Threading.Thread.Sleep((int)(FrameTime * 1000));
            EngineLoop.Tick(FrameTime);
        }
    }

    public void Wait(float seconds)
    {
        // Rounds up to whole frames, with at least one: wait 0.05 is 1.5 frames, so 2 frames; wait
        // 0 still ticks 1.
        Frames(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime)));
    }

    /// <summary>
    /// Runs one command line; false once the player quits.
    /// </summary>
    public bool Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        // A missing argument, a bad number, an unknown key name or a failed lookup throws here. It
        // is printed as an error and the session goes on, without the usual three frames.
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "show":
                    Output.Write(Show());
                    return true;
                case "wait":
                    Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return true;
                case "click":
                    // Report only prints when the simulated input returned false; the command
                    // still counts and its frames still run.
                    Report(UICamera.SimulateClick(Find(words[1])), line);
                    break;
                case "press":
                    // The press is held for exactly one frame before release, and only the press
                    // result is reported.
                    GameObject pressed = Find(words[1]);
                    Report(UICamera.SimulatePress(pressed, true), line);
                    Frames(1);
                    UICamera.SimulatePress(pressed, false);
                    break;
                case "drag":
                    Report(UICamera.SimulateDrag(Find(words[1]), new Vector2(
                        float.Parse(words[2], CultureInfo.InvariantCulture),
                        float.Parse(words[3], CultureInfo.InvariantCulture))), line);
                    break;
                case "key":
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                    Input.SetKey(key, true);
                    Frames(1);
                    Input.SetKey(key, false);
                    break;
                case "swipe":
                    Swipe(words[1]);
                    break;
                case "type":
                    UILabel label = Find(words[1]).GetComponent<UILabel>();
                    // The text is everything after the object name, with inner spaces kept. For
                    // "type Name  Hello world", IndexOf("Name") is 5, plus 4 gives 9, and the
                    // rest, "  Hello world", trims to "Hello world".
                    label.text = line.Trim().Substring(line.Trim().IndexOf(words[1]) + words[1].Length).Trim();
                    break;
                default:
                    Output.WriteLine("unknown command: " + words[0]);
                    return true;
            }
        }
        catch (Exception e)
        {
            Output.WriteLine("error: " + line.Trim() + ": " + e.Message);
            return true;
        }
        // Commands that break out of the switch get three frames so the game can respond before
        // the next line is read.
        Frames(3);
        return true;
    }

    void Report(bool reached, string line)
    {
        if (!reached)
        {
            Output.WriteLine("not reachable: " + line.Trim());
        }
    }

    void Swipe(string direction)
    {
        // The touch starts at the screen centre and moves 100 units in a single frame; "up" is
        // positive y.
        Vector2 start = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
        Vector2 step;
        switch (direction)
        {
            case "left": step = new Vector2(-100f, 0f); break;
            case "right": step = new Vector2(100f, 0f); break;
            case "up": step = new Vector2(0f, 100f); break;
            case "down": step = new Vector2(0f, -100f); break;
            default: throw new ArgumentException("swipe left|right|up|down");
        }
        // Began, Moved and Ended each get their own frame, in that order; Ended keeps the final
        // position with zero delta.
        Touch touch = new Touch();
        touch.position = start;
        touch.phase = TouchPhase.Began;
        Input.SetTouches(touch);
        Frames(1);
        touch.deltaPosition = step;
        touch.position = start + step;
        touch.phase = TouchPhase.Moved;
        Input.SetTouches(touch);
        Frames(1);
        touch.deltaPosition = Vector2.zero;
        touch.phase = TouchPhase.Ended;
        Input.SetTouches(touch);
        Frames(1);
    }

    /// <summary>
    /// A scene path from a root ("UIRoot/Lobby/Next") or the name of one active object.
    /// </summary>
    public GameObject Find(string path)
    {
        // Exact root names and root-prefixed paths are tried first, and these also reach inactive
        // objects because Transform.Find ignores activity. For example, "UIRoot/Lobby/Next"
        // matches root "UIRoot" and looks up "Lobby/Next" below it.
        foreach (GameObject root in EngineLoop.RootObjects)
        {
            if (path == root.name)
            {
                return root;
            }
            if (path.StartsWith(root.name + "/"))
            {
                Transform found = root.transform.Find(path.Substring(root.name.Length + 1));
                if (found != null)
                {
                    return found.gameObject;
                }
            }
        }
        // Otherwise a bare name must match exactly one active object anywhere; zero or several
        // matches throw with the count in the message.
        List<GameObject> named = new List<GameObject>();
        foreach (GameObject root in EngineLoop.RootObjects)
        {
            Collect(root.transform, path, named);
        }
        if (named.Count == 1)
        {
            return named[0];
        }
        throw new ArgumentException(named.Count == 0 ? "no active object " + path : path + " names " + named.Count + " objects");
    }

    static void Collect(Transform t, string name, List<GameObject> found)
    {
        // An inactive object hides its whole subtree, so nothing below it is searched.
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        if (t.name == name)
        {
            found.Add(t.gameObject);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Collect(t.GetChild(i), name, found);
        }
    }

    /// <summary>
    /// One line per active object with a label (its text), a sprite (its name) or a button.
    /// </summary>
    public string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject root in EngineLoop.RootObjects)
        {
            Show(root.transform, root.name, screen);
        }
        return screen.ToString();
    }

    static void Show(Transform t, string path, StringBuilder screen)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        List<string> parts = new List<string>();
        UILabel label = t.GetComponent<UILabel>();
        if (label != null && label.enabled)
        {
            parts.Add("label \"" + label.text + "\"");
        }
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null && sprite.enabled)
        {
            parts.Add("sprite " + sprite.spriteName);
        }
        UIButton button = t.GetComponent<UIButton>();
        // A UIButton reports whether it is enabled; without one, a BoxCollider alone still counts
        // as a plain button.
        if (button != null)
        {
            parts.Add(button.isEnabled ? "button" : "button (disabled)");
        }
        else if (t.GetComponent<BoxCollider>() != null)
        {
            parts.Add("button");
        }
        if (parts.Count > 0)
        {
            screen.Append(path).Append(": ").Append(string.Join(", ", parts)).Append('\n');
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            // The path grows by child name, so Find can resolve it as long as the sibling names
            // along it are unique.
            Show(child, path + "/" + child.name, screen);
        }
    }
}
