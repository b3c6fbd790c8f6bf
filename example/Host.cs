/*
 * Drives the game from text commands. The constructor resets the shared static engine, sends its
 * output and scene building through the host, and loads scene 0. Run then turns one line into one
 * of these: frames, simulated mouse input, a direct button press, a listing of active objects, or
 * the quit flag. Because engine state is global, a new Host discards whatever an earlier one
 * loaded.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the engine: loads scenes from the build list, runs frames and routes the
/// player's commands (wait, click, move, press, show, quit).
/// </summary>
public class Host
{
    public Host(Action<string> output)
    {
        // Engine state is static, so Reset first wipes any scene, time and mouse state left from
        // earlier. Only then are the new output and build list set.
        Engine.Reset();
        Engine.output = output;
        Engine.sceneCount = Scenes.Count;
        // Engine.Load and every later scene change call this with the scene index. It builds the
        // scene first and prints the loaded line only afterwards.
        Engine.buildScene = i =>
        {
            Scenes.Build(i);
            output("Loaded scene " + i + (i == 0 ? " (main menu)" : " (level " + i + ")"));
        };
        Engine.Load(0);
    }

    public bool Quit { get { return Engine.quit; } }

    public void Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "wait":
                float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
                // Frames are whole steps: wait 1 gives 1 / 0.02 = 50 frames, and wait 0.5 gives
                // 25. Text that is not a number leaves seconds at 0, so no frame runs. The loop
                // also stops early once a script sets quit.
                for (int i = (int)Math.Round(seconds / Engine.step); i > 0 && !Quit; i--) Engine.Frame();
                break;
            case "click":
            case "move":
                // Exactly two numbers are read as world x and y, so click 1 -2 aims at (1, -2, 0).
                // Anything else is taken as an object name and gives that object's position, or
                // null when no object has that name.
                Vector3? point = words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y) ? new Vector3(x, y, 0) : Named(rest);
                if (Camera.main == null || point == null)
                {
                    Engine.Print("Nothing to " + words[0] + " there.");
                    break;
                }
                // The engine keeps the mouse in screen space, so the world point goes through the
                // main camera to pixels. Click marks the button down for this one frame, while
                // move only moves the mouse; neither counts as over the UI.
                Engine.SetMouse(Camera.main.WorldToScreenPoint(point.Value), words[0] == "click", false);
                Engine.Frame();
                break;
            case "press":
                GameObject pressed = GameObject.Find(rest);
                Button button = pressed == null ? null : pressed.GetComponent<Button>();
                if (button == null)
                {
                    Engine.Print("No button " + rest + " is on screen.");
                    break;
                }
                // A press keeps the mouse where it is but marks it down and over the UI. It then
                // calls the handler directly; a thrown exception is printed and the frame still
                // runs.
                Engine.SetMouse(Input.mousePosition, true, true);
                try { button.onClick(); }
                catch (Exception e) { Engine.Report(button, "onClick", e); }
                Engine.Frame();
                break;
            case "show":
                // Walks each root and its active children depth first. An empty prefix lists every
                // active object, since every name starts with the empty string.
                foreach (GameObject g in Engine.Roots.SelectMany(Active).Where(g => g.name.StartsWith(rest)))
                    Engine.Print(Describe(g));
                break;
            case "quit":
                Engine.quit = true;
                break;
            default:
                Engine.Print("Commands: wait S, click X Y, click NAME, move X Y, press NAME, show [PREFIX], quit.");
                break;
        }
    }

    static Vector3? Named(string name)
    {
        GameObject g = GameObject.Find(name);
        return g == null ? (Vector3?)null : g.transform.position;
    }

    static System.Collections.Generic.IEnumerable<GameObject> Active(GameObject g)
    {
        // An inactive object hides its whole subtree, even children that are active themselves.
        if (!g.activeSelf) return Enumerable.Empty<GameObject>();
        return new[] { g }.Concat(Enumerable.Range(0, g.transform.childCount).SelectMany(i => Active(g.transform.GetChild(i).gameObject)));
    }

    // What the player would see of an object: its text, sprite and tints, image colour, animation.
    static string Describe(GameObject g)
    {
        string s = g.name + " " + (Vector2)g.transform.position;
        Text text = g.GetComponent<Text>();
        if (text != null) s += " \"" + text.text + "\"";
        SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            s += " sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name);
            // A colour is printed only when it differs from white, the default of both the
            // renderer and its material.
            if (sprite.color != Color.white) s += " color " + sprite.color;
            if (sprite.material.color != Color.white) s += " tint " + sprite.material.color;
        }
        Image image = g.GetComponent<Image>();
        if (image != null) s += " image " + image.color;
        Animator animator = g.GetComponent<Animator>();
        // Only an animator that has played a state or set a trigger shows up.
        if (animator != null && animator.last != null) s += " anim " + animator.last;
        return s;
    }
}

/// <summary>
/// A UI button as the scene wires it: the host's press runs onClick.
/// </summary>
public class Button : MonoBehaviour
{
    public Action onClick;
}
