/*
 * Drives the game from standard input. Main registers Scenes.Build as the scene builder and loads
 * the scene given by the first argument, or 0 when there is none. It then passes each line to Run
 * until Application.Quit sets the quit flag or input ends. Run splits the line on spaces and
 * dispatches on its first word. Input commands set the shared Input state, run one or two frames
 * through Frames, then lower what they pressed; move, rpm, gui, prefs and show act or print
 * without running a frame. A command that fails, for a missing word, a bad number or an unknown
 * object, throws, and Main prints it and reads the next line.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads scene 0, or the scene given, then reads one command a line and runs
/// the frames it asks for, feeding input and physics as a player and the engine would.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Engine.sceneBuilder = Scenes.Build;
        // An unparsable first argument throws here, outside the loop's handler, and ends the
        // program.
        Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot run \"" + line + "\": " + e.Message);
            }
        }
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are allowed and a blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "frames":
                Frames(int.Parse(words[1]));
                break;
            case "key":
                // The key is held for exactly one frame, so GetKeyDown is true in that frame and
                // the next command starts with no key held; Escape is the only name that parses.
                Input.keysHeld.Add(Enum.Parse<KeyCode>(words[1]));
                Frames(1);
                Input.keysHeld.Clear();
                break;
            case "click":
                // Two frames: the first sees the button go down, which is when GUI.Button answers,
                // and the second sees it come up.
                Mouse(words);
                Frames(1);
                Input.mouseHeld = false;
                Frames(1);
                break;
            case "press":
            case "drag":
                Mouse(words);
                Frames(1);
                break;
            case "release":
                Input.mouseHeld = false;
                Frames(1);
                break;
            case "move":
                Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "rpm":
                foreach (string wheel in Scenes.wheels)
                    Find(wheel).GetComponent<WheelCollider>().rpm = Number(words[1]);
                break;
            case "trigger":
                // The count is reparsed on each pass and the zone is looked up again each frame,
                // so a zone destroyed partway makes Find throw and ends the command.
                for (int i = 0; i < int.Parse(words[2]); i++)
                {
                    GameObject zone = Find(words[1]);
                    if (zone.activeInHierarchy)
                        Find("ArmyJeep").SendMessage("OnTriggerStay", zone.GetComponent<Collider>());
                    Frames(1);
                }
                break;
            case "collide":
                Find("ArmyJeep").SendMessage("OnCollisionEnter", new Collision(Find(words[1])));
                Frames(1);
                break;
            case "gui":
                GUI.drawn.ForEach(Console.WriteLine);
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.values)
                    Console.WriteLine(pref.Key + " = " + pref.Value);
                break;
            case "show":
                Show(Find(words[1]));
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Holds the mouse at X, Y given in GUI pixels (y down); Unity reports screen pixels (y up).
    /// </summary>
    static void Mouse(string[] words)
    {
        Input.mouseHeld = true;
        // Flips y: on the 720-pixel screen, "click 100 200" stores (100, 520, 0), and GUI.Button
        // turns that back into 200.
        Input.mousePosition = new Vector3(Number(words[1]), Screen.height - Number(words[2]), 0);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        GameObject found = Engine.objects.Find(o => o.name == name);
        if (found == null)
            throw new ArgumentException("no object named " + name);
        return found;
    }

    /// <summary>
    /// Whether the object is active, where it is, and each component's public values.
    /// </summary>
    static void Show(GameObject o)
    {
        Console.WriteLine(o.name + (o.activeInHierarchy ? " active" : " inactive") + " at " + o.transform.position);
        foreach (Component c in o.GetComponents(typeof(Component)))
        {
            // Takes public instance fields and properties, keeps only value types and strings, and
            // drops name, so references to other objects are left out.
            var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => new { f.Name, Value = f.GetValue(c) })
                .Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => new { p.Name, Value = p.GetValue(c) }))
                .Where(v => v.Name != "name" && (v.Value is ValueType || v.Value is string));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values.Select(v => v.Name + " " + v.Value)));
        }
    }
}
