// The start: it plays the engine's part for the game. It registers the scenes, loads the main
// menu as an Android phone and reads a player's commands from standard input, one a line:
//   tap OBJECT METHOD [INT]   a button press: the message goes to that object
//   wait SECONDS              runs frames
//   move OBJECT X Y Z         puts an object at a world position (stands in for driving)
//   key escape                the Android back key, held for one frame
//   tilt X                    the phone's tilt
//   pause                     the app goes to the background
//   show OBJECT               what the object shows
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadLevel(0);
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Command(line);
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        GameObject target = w.Length > 1 ? Engine.FindAny(w[1]) : null;
        if (w[0] == "tap" && w.Length >= 3 && GameObject.Find(w[1]) != null)
        {
            if (w.Length > 3) GameObject.Find(w[1]).SendMessage(w[2], int.Parse(w[3]));
            else GameObject.Find(w[1]).SendMessage(w[2]);
            Engine.Frame();
        }
        else if (w[0] == "wait" && w.Length == 2) Engine.Run(Number(w[1]));
        else if (w[0] == "move" && w.Length == 5 && target != null)
        {
            target.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
            Engine.Frame();
        }
        else if (line.Trim() == "key escape") Engine.Press(KeyCode.Escape);
        else if (w[0] == "tilt" && w.Length == 2) Input.acceleration = new Vector3(Number(w[1]), 0, 0);
        else if (w[0] == "pause")
        {
            Engine.Broadcast("OnApplicationPause", true);
            Engine.Frame();
        }
        else if (w[0] == "show" && w.Length == 2 && target != null) Show(target);
        else Console.WriteLine("? " + line + " (no such command, or no such active object)");
    }

    static void Show(GameObject g)
    {
        List<string> parts = new List<string> { g.activeInHierarchy ? "active" : "inactive", "position " + g.transform.position, "scale " + g.transform.localScale };
        if (g.transform.childCount > 0) parts.Add(g.transform.childCount + " children");
        foreach (Component c in g.GetComponents<Component>())
        {
            if (c is tk2dSlicedSprite) parts.Add("sprite size " + ((tk2dSlicedSprite)c).dimensions);
            else if (c is tk2dSprite) parts.Add("sprite " + ((tk2dSprite)c).Collection.spriteNames[((tk2dSprite)c).spriteId]);
            else if (c is tk2dTextMesh) parts.Add("text " + ((tk2dTextMesh)c).text);
            else if (c is Camera) parts.Add("camera " + (((Camera)c).enabled ? "on" : "off"));
            else if (c is AudioSource) parts.Add("sound " + (((AudioSource)c).isPlaying ? "playing" : "stopped"));
            else if (c is Animation) parts.Add("clip " + (((Animation)c).playing ?? "none"));
            else if (c is Rigidbody) parts.Add("velocity " + ((Rigidbody)c).velocity);
            else if (c is MonoBehaviour) parts.Add(c.GetType().Name + (((MonoBehaviour)c).enabled ? " enabled" : " disabled"));
        }
        Console.WriteLine(g.name + ": " + string.Join(", ", parts));
    }
}
