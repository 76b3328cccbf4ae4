// The game's start: plays Unity's part for the scripts. It loads the main menu, then reads one
// host event a line from standard input and runs a frame (or the frames asked for) after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        EngineHost.Reset("PlayerPrefs.txt");
        Scenes.Register();
        EngineHost.LoadScene(0);
        EngineHost.Step(FrameTime);
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            int frames = 1;
            bool show = false;
            try
            {
                switch (words[0])
                {
                    case "call": Host.Call(words[1], words.ElementAtOrDefault(2)); break;
                    case "key": EngineHost.PressKey(Enum.Parse<KeyCode>(words[1])); break;
                    case "tap": EngineHost.Tap(); break;
                    case "hit": Host.Hit(words[1], words[2]); break;
                    case "enter": Host.Enter(words[1], words[2]); break;
                    case "wait": frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); break;
                    case "show": show = true; break;
                    default: throw new ArgumentException("unknown event " + words[0]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + e.Message);
            }
            for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
                EngineHost.Step(FrameTime);
            if (show)
                Show();
        }
    }

    /// <summary>The screen as text after the frame: each active object with its position, text and image fill; then the prefs.</summary>
    static void Show()
    {
        foreach (var go in EngineHost.Objects.Where(o => o.activeInHierarchy))
        {
            var text = go.GetComponent<Text>();
            var image = go.GetComponent<Image>();
            Console.WriteLine("  " + Host.Path(go) + " " + go.transform.position
                + (text != null ? " \"" + text.text.Replace("\n", " ") + "\"" : "")
                + (image == null ? "" : image.enabled ? " fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture) : " image hidden"));
        }
        foreach (var pref in EngineHost.Prefs.OrderBy(p => p.Key))
            Console.WriteLine("  PlayerPrefs " + pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
    }
}
