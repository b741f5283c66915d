/*
 * Reads the host's commands from standard input and turns each one into engine state. `wait` steps
 * frames, `press` and `axis` fill Input, `click` names the control that GUI.Button will report,
 * and `show` prints the scene. The loop ends at the end of input, or after a frame in which the
 * game called Application.Quit. Presses and clicks are read by the next frame only, which clears
 * them.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: loads the main menu, runs frames of 1/60 s as typed commands ask and prints what
/// the screen would show. Commands: wait S, press KEY, axis NAME V, click NAME, show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Fixes the decimal point to a dot, so "wait 0.5" parses and Show prints 0.50 whatever the
        // machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // Scenes have to be registered first: Load looks the name up in Engine.scenes.
        Scenes.Register();
        Engine.Load("MainMenu");
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // Frames are counted as Math.Round(seconds / Time.deltaTime): "wait 1" runs 60 and
            // "wait 0.01" runs one (0.6 rounds up). A number that doesn't parse ends in "cannot
            // read".
            if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
            {
                Engine.Run(seconds);
            }
            else if (words.Length > 1 && words[0] == "press")
            {
                // The rest of the line is joined back with single spaces, so "press left shift"
                // holds the key "left shift".
                Input.keys.Add(string.Join(" ", words.Skip(1)));
            }
            else if (words.Length == 3 && words[0] == "axis" && float.TryParse(words[2], out float value))
            {
                // An axis keeps this value through every later frame until another axis command
                // changes it.
                Input.axes[words[1]] = value;
            }
            else if (words.Length == 2 && words[0] == "click")
            {
                GUI.clicked = words[1];
            }
            else if (words.Length == 1 && words[0] == "show")
            {
                Show();
            }
            else
            {
                Console.WriteLine("cannot read: " + line);
            }
        }
        if (Application.hasQuit)
        {
            Console.WriteLine("Application.Quit: the game has quit.");
        }
    }

    private static void Show()
    {
        Console.WriteLine($"scene {Engine.scene}, time {Time.time:0.00}");
        GUI.labels.ForEach(label => Console.WriteLine($"label \"{label}\""));
        if (GUI.focused != null)
        {
            Console.WriteLine("focus " + GUI.focused);
        }
        foreach (GameObject o in Engine.objects)
        {
            string text = $"{o.name} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00})";
            Animator animator = o.GetComponent<Animator>();
            if (animator != null)
            {
                text += " animator" + string.Concat(animator.parameters.Select(p => $" {p.Key}={p.Value}"));
            }
            AudioSource audio = o.GetComponent<AudioSource>();
            if (audio != null)
            {
                text += $" audio pitch={audio.pitch} " + (audio.isPlaying ? "played" : "silent");
            }
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            if (sprite != null)
            {
                text += $" sprite {(sprite.enabled ? "shown" : "hidden")} order={sprite.sortingOrder}";
            }
            point pt = o.GetComponent<point>();
            if (pt != null && pt.getNextPoint() != null)
            {
                text += " next=" + pt.getNextPoint().name;
            }
            Console.WriteLine(text);
        }
    }
}
