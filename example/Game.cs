using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Plays Unity's part for the game: the scenes, the frames, and the player's mouse as typed commands.
public static class Game
{
    const float Step = 0.1f;

    static Game() { Scenes.Register(); }

    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1].Trim() : "";
            float seconds;
            if (words[0] == "click" || words[0] == "hover") Console.WriteLine(Mouse(argument, words[0] == "click") ? Screen() : "no " + argument + " here");
            else if (words[0] == "wait" && float.TryParse(argument, out seconds)) Console.WriteLine(Wait(seconds));
            else if (words[0] == "load") Console.WriteLine(Load(argument));
            else Console.WriteLine("commands: click NAME, hover NAME, wait SECONDS, load SCENE");
        }
    }

    // A new player at Intro, one second in.
    public static void Start()
    {
        Host.Reset();
        Load("Intro");
    }

    public static string Load(string scene)
    {
        Application.LoadLevel(scene);
        return Wait(1);
    }

    // Puts the mouse on the named object, clicking or not, then lets a second pass.
    public static bool Mouse(string name, bool click)
    {
        GameObject target = Find(name);
        if (target == null) return false;
        Host.Mouse(target.transform.position, click);
        Wait(1);
        return true;
    }

    public static string Wait(float seconds)
    {
        for (int frame = (int)Math.Round(seconds / Step); frame > 0 && !Host.quit; frame--) Host.Frame(Step);
        return Screen();
    }

    public static GameObject Find(string name)
    {
        return Host.objects.FirstOrDefault(gameObject => gameObject.name == name);
    }

    // The scene's name, then a line for each shown object: text, texture, colour when not white, turn when not 0.
    public static string Screen()
    {
        List<string> lines = new List<string> { "== " + Application.loadedLevelName };
        foreach (GameObject shown in Host.objects.Where(gameObject => gameObject.activeSelf && gameObject.renderer != null && gameObject.renderer.enabled))
        {
            Material material = shown.renderer.material;
            TextMesh label = shown.GetComponent<TextMesh>();
            string line = "  " + shown.name + (label != null ? " \"" + label.text + "\"" : "");
            if (material.mainTexture != null) line += " [" + material.mainTexture.name + "]";
            if (!material.color.Equals(Color.white)) line += string.Format(" colour {0} {1} {2}", material.color.r, material.color.g, material.color.b);
            if (shown.transform.eulerAngles.y != 0) line += " turn " + shown.transform.eulerAngles.y;
            lines.Add(line);
        }
        return string.Join("\n", lines);
    }
}
