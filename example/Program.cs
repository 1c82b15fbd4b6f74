// The start: does the engine's part (scenes, frames, the player's input) for the game's scripts.
// It starts the game (the start scene, then the menu), then reads commands from standard input,
// one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Printed once at launch and again for any unknown command. Words are split on spaces only, so
    /// an object or scene name with a space in it cannot be given; only pref's VALUE gathers the
    /// rest of the line.
    /// </summary>
    const string Help = "commands: load SCENE | wait SECONDS | pref KEY [VALUE] | net on|off | ads on|off | "
        + "click OBJECT METHOD [ARG] | touch TRIGGER [WHO] | anim STATE | cross | show OBJECT | quit";

    public static void Main()
    {
        Start();
        Console.WriteLine(Help);
        string line;
        // A null line means standard input has ended, and the loop then returns without calling
        // Host.Quit, which runs only for the quit command.
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries treats runs of spaces as a single gap, so a blank or all-space
            // line gives zero words and is skipped below.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit")
            {
                Host.Quit();
                return;
            }
            // A failing command, such as a missing argument, a bad number or an unknown object, is
            // printed and the loop goes on. Settle is skipped when Run throws.
            try
            {
                Run(words);
                Host.Settle();
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>The game's launch: the start scene with the plugin's object, its first second (the
    /// splash: the balance loads and the ads policy copies it), then the menu.</summary>
    public static void Start()
    {
        // The scene builders are registered before any scene is loaded, so each LoadLevel name
        // below already has its builder.
        Scenes.Register();
        Application.LoadLevel("start");
        Host.Settle();
        Host.Step(1);
        Application.LoadLevel("menu");
        Host.Settle();
    }

    static void Run(string[] words)
    {
        // arg is null when only the command word is typed. For example, a bare "wait" makes
        // float.Parse throw, and Main prints the error.
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "load": Application.LoadLevel(arg); break;
            // The invariant culture makes "wait 0.5" parse the same on any system locale, while
            // "wait 0,5" throws a FormatException.
            case "wait": Host.Step(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            // The value is every word after the key, joined by single spaces, so "pref name Big
            // Runner" stores "Big Runner". With only a key, the null value makes Pref print
            // instead of set.
            case "pref": Pref(arg, words.Length > 2 ? string.Join(" ", words.Skip(2)) : null); break;
            // Any argument other than "on", including none, switches the network off.
            case "net": Application.internetReachability = arg == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; break;
            case "ads": AMEvents.Ad.loaded = arg == "on"; break;
            // The method word is read without a length check, so "click Obj" alone throws and is
            // reported as an error. The optional fourth word goes to the method as a string, or
            // null is passed.
            case "click": Find(arg).SendMessage(words[2], words.Length > 3 ? words[3] : null); break;
            case "touch":
                // With no second name, the object tagged "Player" is moved. It is set exactly onto
                // the trigger's position before one frame's time is stepped.
                var who = words.Length > 2 ? Find(words[2]) : GameObject.FindWithTag("Player");
                who.transform.position = Find(arg).transform.position;
                Host.Step(Host.FrameSeconds);
                break;
            case "anim": GameObject.FindWithTag("Player").GetComponent<Animator>().Play(arg); break;
            case "cross": AMEvents.Ad.TapCross(); break;
            case "show": Show(Find(arg), ""); break;
            default: Console.WriteLine(Help); break;
        }
    }

    static GameObject Find(string name)
    {
        // The scene's own list is checked first because it also holds inactive objects, which
        // GameObject.Find does not return. The bool test skips entries whose object has been
        // destroyed.
        if (Scenes.Objects.TryGetValue(name, out var found) && found) return found;
        return GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);
    }

    static void Pref(string key, string value)
    {
        // Reading tries the string, then the float unless it is NaN, then the int. A missing key
        // prints "(none)" before any of these values is used.
        if (value == null)
        {
            string text = PlayerPrefs.GetString(key, null);
            float number = PlayerPrefs.GetFloat(key, float.NaN);
            Console.WriteLine(key + " = " + (!PlayerPrefs.HasKey(key) ? "(none)" : text ?? (float.IsNaN(number) ? PlayerPrefs.GetInt(key).ToString() : number.ToString(CultureInfo.InvariantCulture))));
        }
        else if (int.TryParse(value, out int whole)) PlayerPrefs.SetInt(key, whole);
        else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) PlayerPrefs.SetFloat(key, number);
        else PlayerPrefs.SetString(key, value);
    }

    /// <summary>Prints the object (active or not, position), its components' texts and enabled
    /// states, and its children the same way.</summary>
    static void Show(GameObject o, string indent)
    {
        // Transform is left out because every object has one. Text and UILabel show their text in
        // quotes, an Image with a sprite shows the sprite's name, and a disabled Behaviour or
        // Renderer is marked "(off)".
        var parts = o.GetComponents<Component>().Where(c => !(c is Transform)).Select(c =>
            c.GetType().Name + (c is Text t ? " \"" + t.text + "\"" : c is UILabel l ? " \"" + l.text + "\"" : c is Image i && i.sprite ? " " + i.sprite.name : "")
            + (c is Behaviour b && !b.enabled || c is Renderer r && !r.enabled ? " (off)" : ""));
        Console.WriteLine(indent + o.name + (o.activeSelf ? "" : " [inactive]") + " at " + o.transform.position
            + (parts.Any() ? ": " + string.Join(", ", parts) : ""));
        // Children are walked through the transform, so inactive ones are printed too, each level
        // indented two more spaces.
        for (int i = 0; i < o.transform.childCount; i++) Show(o.transform.GetChild(i).gameObject, indent + "  ");
    }
}
