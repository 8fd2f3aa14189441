/*
 * Runs the game's scripts from typed commands. Main gives Build to Engine as the scene builder,
 * boots the menu and prints it, then passes each line of standard input to Run until input ends or
 * Application.Quit sets Engine.quitting. Run turns a command into one or more frames and prints
 * the scene afterwards; click and touch reach only scripts on active objects. Engine calls Build
 * to make a scene's objects afresh at boot and at the end of any frame after
 * SceneManager.LoadScene, so no object survives a scene change, while PlayerPrefs, time scale and
 * volume carry over.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the host's part for the stand-in engine: builds the two scenes as the editor would have set
/// them, then feeds them the commands typed on standard input and prints the scene after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Must be set before Boot, because Boot loads scene 0 through it at once.
        Engine.BuildScene = Build;
        Engine.Boot(0);
        Engine.Render();
        string line;
        // The quit flag is checked before each read, so no line after a quitting command is read,
        // though that command's own frame and print still finish.
        while (!Engine.quitting && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// tap, wait S, click METHOD or touch A B; anything else is printed back as not understood.
    /// </summary>
    public static void Run(string line)
    {
        // Runs of spaces count as one, and an empty line gives no words, so verb becomes the empty
        // string and the line is reported as not understood.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        if (verb == "tap" && words.Length == 1)
        {
            // Only a frame run this way marks the tap, so the jump and mouse buttons read as down
            // for that one frame.
            Engine.Frame(true);
        }
        else if (verb == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // Sixty frames per second of the given time, rounded up: wait 0.5 runs frames 0 to 29,
            // thirty in all. A zero or negative time runs none but still prints the scene. Frames
            // run while paused too, but with timeScale 0 they add no game time.
            for (int frame = 0; frame < seconds * 60f; frame++)
            {
                Engine.Frame();
            }
        }
        else if (verb == "click" && words.Length == 2 && Click(words[1]))
        {
            // The method has already run inside Click; this frame lets its effects, such as a
            // requested scene load, take place before the print.
            Engine.Frame();
        }
        else if (verb == "touch" && words.Length == 3 && GameObject.Find(words[1]) is GameObject a && GameObject.Find(words[2]) is GameObject b)
        {
            // Both names must be active objects; Contact itself does nothing unless both carry a
            // Collider2D.
            Engine.Contact(a, b);
            Engine.Frame();
        }
        else
        {
            // A command that is unknown or fails runs no frame and prints no scene.
            Console.WriteLine("not understood: " + line);
            return;
        }
        Engine.Render();
    }

    /// <summary>
    /// Calls the public method of that name on the active script that has it, as a UI button does.
    /// </summary>
    static bool Click(string methodName)
    {
        // Only components of active objects are returned, in the order the objects were made, so a
        // hidden panel's script cannot be clicked and the earliest-made script that has the method
        // wins.
        foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
        {
            // DeclaredOnly skips methods inherited from MonoBehaviour, such as Invoke, so only a
            // script's own public methods count.
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (method != null && method.GetParameters().Length == 0)
            {
                method.Invoke(script, null);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Makes the scene of that build index: 0 the menu, 1 the game.
    /// </summary>
    public static void Build(int buildIndex)
    {
        // Every scene gets its own AudioManager, with one AudioSource per sound whose clip name is
        // the key that Play looks up.
        AudioManagerScript audio = Make("AudioManager").AddComponent<AudioManagerScript>();
        audio.sounds = new[] { "ButtonClick", "BackButtonClick", "PlayerJump", "GemHit", "AsteroidHit" }.Select(clip =>
        {
            AudioSource source = audio.gameObject.AddComponent<AudioSource>();
            source.clip = new AudioClip { name = clip };
            return source;
        }).ToArray();
        // Any index other than 0 builds the game scene.
        if (buildIndex == 0)
        {
            BuildMenu();
        }
        else
        {
            BuildGame();
        }
    }

    static void BuildMenu()
    {
        MenuScript menu = Make("Menu").AddComponent<MenuScript>();
        // Objects are not parented: hiding a panel does not hide its labels, which are separate
        // active objects.
        menu.NameUI = Make("NameUI");
        menu.GamePanelUI = Make("GamePanelUI");
        menu.GamePanelUI.AddComponent<MuteScript>();
        menu.GemUI = Make("GemUI", active: false);
        menu.NoAdsUI = Make("NoAdsUI", active: false);
        menu.StatsUI = Make("StatsUI", active: false);
        menu.RateUsUI = Make("RateUsUI", active: false);
        // GemScore sits on the hidden GemUI, so its Start and Update run only once that panel is
        // shown.
        GemScore gems = menu.GemUI.AddComponent<GemScore>();
        gems.RedGemDisplayText = Label("RedGems");
        gems.BlueGemDisplayText = Label("BlueGems");
        gems.GreenGemDisplayText = Label("GreenGems");
        gems.OrangeDisplayText = Label("OrangeGems");
        gems.MagentaGemDisplayText = Label("MagentaGems");
        gems.YellowGemDisplayText = Label("YellowGems");
        menu.StatsUI.AddComponent<HighScoreDisplay>().HighScoreDisplayText = Label("HighScore");
    }

    static void BuildGame()
    {
        GameObject player = Make("Player", tag: "Player");
        player.AddComponent<Collider2D>();
        Player jumper = player.AddComponent<Player>();
        jumper.jumpForce = 10f;
        jumper.rb = player.AddComponent<Rigidbody2D>();
        jumper.GameUI = Make("GameUI");
        jumper.GameOverUI = Make("GameOverUI", active: false);

        ScoreManager score = Make("ScoreManager").AddComponent<ScoreManager>();
        score.player = player.transform;
        score.scoreText = Label("Score");
        score.scoreTextGO = Label("ScoreGO");
        score.scoreTextPaused = Label("ScorePaused");
        score.highscoreTextGO = Label("HighScoreGO");

        PauseScript pause = Make("Pause").AddComponent<PauseScript>();
        // Pause shares the Player's GameUI object, so both scripts show and hide the same panel.
        pause.GameUI = jumper.GameUI;
        pause.TapUI = Make("TapUI");
        pause.PauseMenuUI = Make("PauseMenuUI", active: false);

        LevelUpScript levelUp = Make("LevelUp").AddComponent<LevelUpScript>();
        levelUp.player = player.transform;
        levelUp.LevelOne = Make("LevelOne", active: false);

        Make("Cleaner", y: -10f, collider: true).AddComponent<Cleaner>().GameOverUI = jumper.GameOverUI;
        Make("PlanetCleaner", y: -20f, collider: true).AddComponent<PlanetCleaner>();

        GemSpawnScript gemSpawner = Make("GemSpawner", y: 10f).AddComponent<GemSpawnScript>();
        gemSpawner.obj = new[] { "Red", "Blue", "Green", "Orange", "Magenta", "Yellow" }.Select(colour =>
        {
            // Gem prefabs stay inactive, so frames, searches and the print skip them; only their
            // active copies, named like RedGem(Clone) and tagged like StoneRed, take part.
            GameObject gem = Make(colour + "Gem", tag: "Stone" + colour, active: false, collider: true);
            gem.AddComponent<GemRotare>();
            return gem;
        }).ToArray();
        gemSpawner.spawnMinTime = 1f;
        gemSpawner.spawnMaxTime = 2f;

        PlanetSpawnnerScript planetSpawner = Make("PlanetSpawner", x: 3f, y: 15f).AddComponent<PlanetSpawnnerScript>();
        planetSpawner.obj = new[] { Make("Planet", tag: "planet", active: false, collider: true) };
        planetSpawner.spawnMinTime = 2f;
        planetSpawner.spawnMaxTime = 4f;

        Make("LeftAsteroid", x: -5f, y: 5f, tag: "asteroid", collider: true).AddComponent<LeftAsteroid>().speed = 3f;
        Make("RightAsteroid", x: 5f, y: 8f, tag: "asteroid", collider: true).AddComponent<RightAseroid>().speed = 3f;
    }

    static GameObject Make(string name, float x = 0f, float y = 0f, string tag = "Untagged", bool active = true, bool collider = false)
    {
        // The constructor adds the object to Engine.objects, so it belongs to the scene being
        // built and the next load clears it.
        GameObject made = new GameObject(name);
        made.tag = tag;
        made.transform.position = new Vector3(x, y, 0f);
        made.SetActive(active);
        if (collider)
        {
            made.AddComponent<Collider2D>();
        }
        return made;
    }

    static Text Label(string name)
    {
        // A label is its own active object carrying a Text, so GameObject.Find reaches it by name
        // and the print shows its text.
        return Make(name).AddComponent<Text>();
    }
}
