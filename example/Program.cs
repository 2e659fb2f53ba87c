// The example's program: loads Splash and plays it from typed lines, printing the screen after each wait.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        UnityEngine.Random.seed = 1; // the same fires on every run
        Levels.Register();
        Application.LoadLevel("Splash");
        Engine.Frame();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "mouse" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
                Input.mousePosition = new Vector3(x, Screen.height - y, 0); // typed from the top left, as the printed rects are
            else if (words.Length == 1 && words[0] == "down")
                Input.leftButtonHeld = true;
            else if (words.Length == 1 && words[0] == "up")
                Input.leftButtonHeld = false;
            else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out var frames) && frames >= 0)
            {
                for (var i = 0; i < frames; i++) Engine.Frame();
                Print();
            }
            else
                Console.WriteLine("skipped; takes: mouse X Y (pixels from the top left), down, up, wait N (frames)");
        }
    }

    // The level, frame and time; the last frame's GUI calls; each live object with a Renderer or a Light;
    // each AudioSource that is playing.
    static void Print()
    {
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "== {0}, frame {1}, time {2:0.00} s", Application.loadedLevelName, Engine.frame, Time.time));
        foreach (var call in GUI.record) Console.WriteLine("  " + call);
        foreach (var g in Engine.Objects)
        {
            if (!g.activeSelf) continue;
            var renderer = (Renderer)g.GetComponent(typeof(Renderer));
            var light = (Light)g.GetComponent(typeof(Light));
            if (renderer)
                Console.WriteLine("  " + g.name + " at " + g.transform.position + " scale " + g.transform.localScale + (renderer.material.mainTexture ? " texture " + renderer.material.mainTexture.name : " offset " + renderer.material.GetTextureOffset("_MainTex")));
            if (light)
                Console.WriteLine("  " + g.name + " at " + g.transform.position + " intensity " + light.intensity.ToString(CultureInfo.InvariantCulture));
            if (g.audio && g.audio.isPlaying)
                Console.WriteLine("  " + g.name + " plays " + g.audio.clip.name);
        }
    }
}
