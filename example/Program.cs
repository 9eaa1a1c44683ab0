// The start. Unity is not here, so this does the host's part: it builds the game's two scenes
// from its classes, passes typed button presses to the scripts and runs the frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Scenes must be registered first: LoadLevelAsync(0) only marks index 0 as pending, and
        // this Frame runs one empty frame, then builds MainMenu, calls Awake and runs the menu's
        // first frame, so the first screen printed is the menu.
        Scenes();
        Application.LoadLevelAsync(0);
        Engine.Frame();
        Console.Write(Engine.Screen());
        string line;
        // The loop ends at the end of input, or once a script calls Application.Quit, which sets
        // Engine.quit; a screen is printed after every line, known or not.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
            Console.Write(Engine.Screen());
        }
    }

    /// <summary>
    /// `NAME [ARG]` calls a script's public method as a button's On Click does, then runs a frame;
    /// `wait S` runs S seconds of frames; `pref KEY VALUE` sets a PlayerPrefs int.
    /// </summary>
    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "wait")
        {
            // Invariant culture makes 0.5 parse the same on any machine; Run does 30 frames a
            // second, so wait 0.5 runs 15 frames.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        if (words[0] == "pref")
        {
            PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
            return;
        }
        // DeclaredOnly keeps inherited members such as Invoke, StartCoroutine or GetComponent from
        // matching, so only methods a script's own class declares can be pressed.
        var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        // Behaviours walks every object depth first from the roots, inactive ones included, and
        // the first script whose class declares the name is called.
        var script = Engine.Behaviours().FirstOrDefault(b => b.GetType().GetMethod(words[0], flags) != null);
        if (script == null)
        {
            Console.WriteLine("unknown: " + words[0]);
            return;
        }
        int number;
        // At most one argument, as an On Click gives: a word that parses as an int is passed as
        // int, anything else as the string, so LevelSelection 3 passes 3 and further words are
        // ignored.
        var args = words.Length < 2 ? new object[0] : new[] { int.TryParse(words[1], out number) ? number : (object)words[1] };
        // A wrong argument count or an exception in the script is printed by Engine.Call rather
        // than thrown, so the loop goes on.
        Engine.Call(script, script.GetType().GetMethod(words[0], flags), args);
        // This frame lets a scene load or a change made by the call show up in the screen Main
        // prints next.
        Engine.Frame();
    }

    public static void Scenes()
    {
        Engine.AddScene("MainMenu", () =>
        {
            // Fields are filled right after AddComponent, while Awake waits until the build
            // returns, so scripts find them set as serialized references would be.
            var menu = new GameObject("Menu").AddComponent<Menu>();
            var root = menu.gameObject;
            menu.MenuPenal = Make("MenuPenal", root);
            menu.Levelselection = Make("Levelselection", root, false);
            menu.levelselectionssobj = Make("levelselectionssobj", menu.Levelselection);
            // Ten level buttons, level1 to level10, start not interactable, and the screen marks
            // each one that stays so.
            for (var i = 1; i <= 10; i++)
                Make("level" + i, menu.levelselectionssobj).AddComponent<Button>().interactable = false;
            menu.bicycleselectionPanel = Make("bicycleselectionPanel", root, false);
            menu.bicycles = Four("bicycle", menu.bicycleselectionPanel);
            menu.buyBtn = Four("buy", menu.bicycleselectionPanel);
            menu.SelectBtn = Four("select", menu.bicycleselectionPanel);
            menu.ExitPenal = Make("ExitPenal", root, false);
            menu.Loading = Make("Loading", root, false);
            menu.buymorecoins = Make("buymorecoins", root, false);
            menu.gerajobj = Make("gerajobj", root, false);
            menu.coinss = Make("coins", root).AddComponent<Text>();

            var sound = new GameObject("sound").AddComponent<soundsbtn>();
            sound.so = Make("so", sound.gameObject);
            sound.sof = Make("sof", sound.gameObject);

            // Both kept objects are built again on every menu load; Awake in the new copy finds
            // Instance set and destroys it, leaving the first.
            new GameObject("AdsManager").AddComponent<AdsManager>();
            var sounds = new GameObject("Bgsoundscript");
            sounds.AddComponent<AudioSource>();
            var bg = sounds.AddComponent<Bgsoundscript>();
            bg.clicksound = new AudioClip { name = "click" };
            bg.tallysound1 = new AudioClip { name = "tally1" };
            bg.tallysound2 = new AudioClip { name = "tally2" };
            bg.completedsound = new AudioClip { name = "completed" };
            bg.failedsound = new AudioClip { name = "failed" };
        });
        Engine.AddScene("Game", () =>
        {
            var game = new GameObject("Game").AddComponent<scriptt>();
            var root = game.gameObject;
            game.Failedpanel = Make("Failedpanel", root, false);
            game.Completpanel = Make("Completpanel", root, false);
            game.PausedPanel = Make("PausedPanel", root, false);
            game.bikes = Four("bike", root);
            game.Hudall = Make("Hudall", root);
            game.ScoreText = Make("ScoreText", game.Hudall).AddComponent<Text>();
            game.timeText = Make("timeText", game.Hudall).AddComponent<Text>();
            game.bikespeednow = Make("bikespeednow", game.Hudall).AddComponent<Text>();
            game.tiltgm = Make("tiltgm", root, false);
        });
    }

    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        // A new object starts as a root; SetParent moves it under parent, and an inactive one
        // hides its whole subtree from Start, Update and the screen.
        var made = new GameObject(name);
        made.transform.SetParent(parent.transform);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Four hidden placeholders, NAME0 to NAME3: the scripts show the one in use.
    /// </summary>
    static GameObject[] Four(string name, GameObject parent)
    {
        return Enumerable.Range(0, 4).Select(i => Make(name + i, parent, false)).ToArray();
    }
}
