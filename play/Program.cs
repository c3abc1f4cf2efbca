/*
 * Each command sets the stubbed input fields (Input.pointedAt, fire1, horizontal, vertical,
 * GUI.pressed) and runs frames through Engine.Frame. It then runs idle frames until the list of
 * drawn controls stops changing, and prints that list. Load switches scenes by name in the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Loads scene 0, then reads commands from standard input, runs their frames and prints what the screen shows.
public static partial class Play
{
    public static void Main()
    {
        bool quit = false;
        // The loop tests this flag before it reads a line, so a quit raised during a frame ends
        // the session at once.
        Application.quitting += () => quit = true;
        SceneManager.LoadScene(0);
        Command("");
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            Command(line);
        }
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Command("");
    }

    public static void Command(string line)
    {
        // The line splits at the first space only, so a name like "Old Key" stays whole in what; a
        // blank line gives "" and just runs frames.
        string[] words = line.Trim().Split(' ', 2);
        string what = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "":
                Frame();
                break;
            case "click":
            case "hover":
                GameObject target = GameObject.Find(what);
                if (target == null)
                {
                    Console.WriteLine("there is no " + what);
                    return;
                }
                Input.pointedAt = target;
                Input.fire1 = words[0] == "click";
                Frame();
                break;
            case "press":
                // A text button draws as "Button: TEXT" and a picture button as "Button: [name]",
                // so both forms count.
                if (!GUI.drawn.Contains("Button: " + what) && !GUI.drawn.Contains("Button: [" + what + "]"))
                {
                    Console.WriteLine("there is no button " + what);
                    return;
                }
                GUI.pressed = what;
                Frame();
                break;
            case "walk":
                string[] move = what.Split(' ');
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                // For example, "walk 1 0 30" holds horizontal 1 and vertical 0 for 30 frames; a
                // count of zero or less moves nothing.
                if (player == null || move.Length != 3 || !float.TryParse(move[0], out float x) || !float.TryParse(move[1], out float y) || !int.TryParse(move[2], out int frames))
                {
                    Console.WriteLine(player == null ? "there is no Player here" : "walk X Y N");
                    return;
                }
                for (int i = 0; i < frames; i++)
                {
                    Input.horizontal = x;
                    Input.vertical = y;
                    Frame();
                }
                Console.WriteLine("Player at " + player.transform.position + ", sprite " + player.GetComponent<SpriteRenderer>().sprite?.name);
                break;
            default:
                Console.WriteLine("commands: click NAME, hover NAME, press TEXT, walk X Y N, or an empty line");
                return;
        }
        // Then frames with no input until the screen settles, so that it shows what the command did.
        List<string> shown;
        // GUI.drawn is one readonly list that frames change, so it is copied; the loop stops when
        // a frame draws the same controls in the same order.
        do
        {
            shown = new List<string>(GUI.drawn);
            Frame();
        } while (!shown.SequenceEqual(GUI.drawn));
        foreach (string control in GUI.drawn)
        {
            Console.WriteLine("  " + control);
        }
    }

    // One frame, and one more after a scene load so that the new scene shows.
    private static void Frame()
    {
        // Engine.Frame returns true when the frame loaded a scene; the recursion prints each scene
        // of a chain of loads.
        if (Engine.Frame())
        {
            Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
            Frame();
        }
    }
}
