// The host's command loop: what a player types (or a file of commands replays) drives the game.
//   tap PATH            NGUI press, release and click on the active object at PATH
//   drag PATH DX DY [SECS]  NGUI press, drag by (DX, DY), hold SECS seconds (one frame if left
//                       out) and release on the object at PATH
//   key KEYCODE [SECS]  holds one of the phone's keys (Escape, its back key, or Menu) for SECS
//                       seconds (one frame if left out); another key is refused
//   tilt X Y            sets the device's acceleration
//   wait SECONDS        runs frames
//   screen              prints every active label with its text and every active button, by path
//   quit                ends the game, as does the game's own Application.Quit
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
    public const float FrameTime = 1f / 30f;
    /// <summary>The keys a phone has: Escape is its back key.</summary>
    static readonly KeyCode[] PhoneKeys = { KeyCode.Escape, KeyCode.Menu };
    readonly TextWriter output;

    public Host(TextWriter output) { this.output = output; }

    /// <summary>Builds the scene table and loads a scene, by default 1, the main menu, then runs its first frame.</summary>
    public void Start(int scene = 1)
    {
        Engine.Reset();
        SceneTable.Register();
        Engine.LoadScene(scene);
        Engine.Step(FrameTime);
    }

    /// <summary>Runs one command; false once the game is to end (the quit command or Application.Quit).</summary>
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        CultureInfo inv = CultureInfo.InvariantCulture;
        try
        {
            switch (words[0])
            {
                case "tap":
                    Tap(words[1]);
                    break;
                case "drag":
                    Drag(words[1], float.Parse(words[2], inv), float.Parse(words[3], inv), words.Length > 4 ? float.Parse(words[4], inv) : FrameTime);
                    break;
                case "key":
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                    if (!PhoneKeys.Contains(key))
                    {
                        output.WriteLine("the phone has no key " + key + "; its keys: " + string.Join(", ", PhoneKeys));
                        break;
                    }
                    Input.SetKey(key, true);
                    Engine.Run(words.Length > 2 ? float.Parse(words[2], inv) : FrameTime, FrameTime);
                    Input.SetKey(key, false);
                    Engine.Step(FrameTime);
                    break;
                case "tilt":
                    Input.SetAcceleration(new Vector3(float.Parse(words[1], inv), float.Parse(words[2], inv), -1f));
                    break;
                case "wait":
                    Engine.Run(float.Parse(words[1], inv), FrameTime);
                    break;
                case "screen":
                    output.Write(Screen());
                    break;
                case "quit":
                    Application.Quit();
                    return false;
                default:
                    output.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (IndexOutOfRangeException) { output.WriteLine("missing argument: " + line.Trim()); }
        catch (FormatException) { output.WriteLine("bad argument: " + line.Trim()); }
        catch (ArgumentException) { output.WriteLine("bad argument: " + line.Trim()); }
        return !Engine.quit;
    }

    GameObject Find(string path)
    {
        GameObject go = Engine.FindPath(path);
        if (go == null) output.WriteLine("no active object at " + path);
        return go;
    }

    public void Tap(string path)
    {
        GameObject go = Find(path);
        if (go == null) return;
        Input.SetMouseButton(0, true);
        UICamera.Notify(go, "OnPress", true);
        Engine.Step(FrameTime);
        Input.SetMouseButton(0, false);
        UICamera.Notify(go, "OnPress", false);
        UICamera.Notify(go, "OnClick", null);
        Engine.Step(FrameTime);
    }

    public void Drag(string path, float dx, float dy, float hold)
    {
        GameObject go = Find(path);
        if (go == null) return;
        Input.SetMouseButton(0, true);
        UICamera.Notify(go, "OnPress", true);
        Engine.Step(FrameTime);
        Input.SetMousePosition(Input.mousePosition + new Vector3(dx, dy, 0f));
        UICamera.Notify(go, "OnDrag", new Vector2(dx, dy));
        Engine.Run(hold, FrameTime);
        Input.SetMouseButton(0, false);
        UICamera.Notify(go, "OnPress", false);
        Engine.Step(FrameTime);
    }

    /// <summary>Every active label with its text and every active button (an object that takes a tap), by path.</summary>
    public static string Screen()
    {
        var text = new StringWriter();
        foreach (GameObject root in Engine.Roots())
        {
            foreach (Transform t in root.GetComponentsInChildren<Transform>())
            {
                GameObject go = t.gameObject;
                UILabel label = go.GetComponent<UILabel>();
                if (label != null && label.enabled) text.WriteLine("label " + Engine.PathOf(t) + ": " + label.text);
                if (go.GetComponents<MonoBehaviour>().Any(TakesTap)) text.WriteLine("button " + Engine.PathOf(t));
            }
        }
        return text.ToString();
    }

    static bool TakesTap(MonoBehaviour b)
    {
        const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        return b.enabled && (b.GetType().GetMethod("OnClick", any) != null || b.GetType().GetMethod("OnPress", any) != null);
    }
}
