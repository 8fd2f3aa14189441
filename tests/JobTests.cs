/*
 * Checks the game end to end by sending typed commands to Program.Run and reading the printed
 * output and the active objects. The constructor runs afresh for each test: it sends Console
 * output to a private StringWriter and boots scene 0, so every test starts at the menu with empty
 * PlayerPrefs, time scale 1 and volume 1. Game tests then call Engine.Boot(1). Engine, PlayerPrefs
 * and Console are static, so parallel running is turned off. Run clears the captured text first,
 * so its result holds only what its own commands printed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, through the example's scenes and commands, each from a
/// fresh start of the menu with empty PlayerPrefs.
/// </summary>
public class JobTests
{
    /// <summary>
    /// In the order of the gem prefabs and of the labels named like RedGems.
    /// </summary>
    static readonly string[] Colours = { "Red", "Blue", "Green", "Orange", "Magenta", "Yellow" };
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        System.Console.SetOut(output);
        Engine.BuildScene = Program.Build;
        Engine.Boot(0);
    }

    string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        return output.ToString();
    }

    /// <summary>
    /// Find sees active objects only; labels are made active on their own, so this works even while
    /// their panel is hidden.
    /// </summary>
    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    /// <summary>
    /// The inactive gem prefabs are skipped, so only spawned copies are returned.
    /// </summary>
    static GameObject[] Gems() => Object.FindObjectsOfType<GemRotare>().Select(g => g.gameObject).ToArray();

    [Fact]
    public void PlayLoadsTheGameScene()
    {
        // The click plays the sound at once; the load it requests happens at the end of the
        // following frame, so the print already shows scene 1.
        Assert.StartsWith("sound ButtonClick volume 1\nscene 1\n", Run("click PlayGame"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData("DisplayGemMenu", "BackFromGemMenu", "GemUI")]
    [InlineData("NoAdsMenu", "BackFromNoAdsMenu", "NoAdsUI")]
    [InlineData("StatsMenu", "BackFromStatsMenu", "StatsUI")]
    [InlineData("RateUsMenu", "BackFromRateUsMenu", "RateUsUI")]
    public void PanelsShowAndHide(string open, string back, string panel)
    {
        Assert.Contains("sound ButtonClick", Run("click " + open));
        Assert.NotNull(GameObject.Find(panel));
        Assert.Null(GameObject.Find("GamePanelUI"));
        Assert.Null(GameObject.Find("NameUI"));
        Assert.Contains("sound BackButtonClick", Run("click " + back));
        Assert.Null(GameObject.Find(panel));
        Assert.NotNull(GameObject.Find("GamePanelUI"));
        Assert.NotNull(GameObject.Find("NameUI"));
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        Assert.StartsWith("sound ButtonClick volume 1\nopen http://play.google.com/store/apps/details?id=", Run("click RateUs"));
    }

    [Fact]
    public void GemsAreShownAddedAndReset()
    {
        PlayerPrefs.SetInt("BlueGemCount", 12);
        Run("click DisplayGemMenu");
        Assert.Equal("12", Label("BlueGems"));
        foreach (string colour in Colours)
        {
            Run("click GetTenGems" + colour.ToUpper());
        }
        // Each click adds 5 to its colour's count: blue goes from 12 to 17 and yellow from 0 to 5.
        Assert.Equal("17", Label("BlueGems"));
        Assert.Equal(5, PlayerPrefs.GetInt("YellowGemCount"));
        Assert.Equal("5", Label("YellowGems"));
        Run("click ResetGems");
        Assert.All(Colours, colour => Assert.Equal("0", Label(colour + "Gems")));
        // After a reset counting starts from 0 again, so one click gives 5.
        Run("click GetTenGemsRED");
        Assert.Equal("5", Label("RedGems"));
        Assert.Equal(5, PlayerPrefs.GetInt("RedGemCount"));
    }

    [Fact]
    public void HighScoreIsShownAndReset()
    {
        PlayerPrefs.SetInt("HighScore", 7);
        Run("click StatsMenu");
        Assert.Equal("7", Label("HighScore"));
        Assert.Contains("sound ButtonClick", Run("click ResetHighScore"));
        Assert.Equal("0", Label("HighScore"));
        // GetInt defaults to 0, so this holds whether the key was set to 0 or removed.
        Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void MuteTogglesTheVolume()
    {
        Run("click Mute");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("MuteValue"));
        // A muted sound is still printed, with volume 0.
        Assert.Contains("sound ButtonClick volume 0\n", Run("click RateUs"));
        Run("click Mute");
        Assert.Equal(1f, AudioListener.volume);
        // The default of -1 tells a stored 0 apart from a removed key, so unmuting must store 0.
        Assert.Equal(0, PlayerPrefs.GetInt("MuteValue", -1));
    }

    [Theory]
    [InlineData("click QuitGame\nclick PlayGame\n")]
    [InlineData("click PlayGame\nclick QuitGame\ntap\n")]
    public void QuitEndsTheExample(string typed)
    {
        System.Console.SetIn(new StringReader(typed));
        // Main boots the menu itself and reads the typed lines. Indexing the split fails unless
        // quit was printed, and the text after it must hold no sound, so the lines after QuitGame
        // never run.
        Program.Main();
        Assert.DoesNotContain("sound", output.ToString().Split("\nquit\n")[1]);
    }

    [Fact]
    public void TapJumpsAndThePlayerFalls()
    {
        Engine.Boot(1);
        Assert.StartsWith("sound PlayerJump volume 1\n", Run("tap"));
        // The jump force of 10 less one frame of gravity, which Frame applies after Update: 10 -
        // 9.81 / 60 ≈ 9.8365.
        Assert.Equal(10f - 9.81f / 60f, GameObject.Find("Player").GetComponent<Rigidbody2D>().velocity.y, 4);
        Run("wait 1");
        float top = Position("Player").y;
        // Starting at 10 units per second against 9.81, the player rises for about 1.02 s to
        // roughly 5 above its start, so after 61 frames it is near the top.
        Assert.True(top > 4.5f);
        Run("wait 1");
        Assert.True(Position("Player").y < top);
    }

    [Fact]
    public void ScoreShowsTheHeightAndSavesTheBest()
    {
        Engine.Boot(1);
        PlayerPrefs.SetInt("HighScore", 5);
        GameObject.Find("Player").transform.position = new Vector3(0f, 3.2f, 0f);
        // Paused frames still call Update, so clicking Pause is enough to refresh the labels from
        // the position set above.
        Run("click Pause");
        Assert.Equal("3", Label("Score"));
        Assert.Equal("5", Label("HighScoreGO"));
        GameObject.Find("Player").transform.position = new Vector3(0f, 12.6f, 0f);
        Run("click Resume");
        // At height 12.6 the shown score is 13 while the saved best is 12.
        Assert.All(new[] { "Score", "ScoreGO", "ScorePaused" }, name => Assert.Equal("13", Label(name)));
        Assert.Equal("12", Label("HighScoreGO"));
        Assert.Equal(12, PlayerPrefs.GetInt("HighScore"));
        Run("click GoHome", "click StatsMenu");
        // PlayerPrefs survive the scene load, so the menu shows the saved best.
        Assert.Equal("12", Label("HighScore"));
    }

    [Fact]
    public void GemPickupCountsTheColour()
    {
        Engine.Boot(1);
        foreach (string saved in Colours)
        {
            // Every colour starts at 3, so whichever gem spawns, its count must reach 4.
            PlayerPrefs.SetInt(saved + "GemCount", 3);
        }
        Run("tap");
        GameObject gem = Gems().Single();
        // Copies keep the prefab's tag, so StoneBlue gives Blue.
        string colour = gem.tag.Substring("Stone".Length);
        Assert.Contains("sound GemHit", Run("touch Player " + gem.name));
        Assert.Empty(Gems());
        Assert.Equal(4, PlayerPrefs.GetInt(colour + "GemCount"));
        Run("click GoHome", "click DisplayGemMenu");
        Assert.Equal("4", Label(colour + "Gems"));
    }

    [Fact]
    public void AsteroidEndsTheGame()
    {
        Engine.Boot(1);
        Assert.Contains("sound AsteroidHit", Run("touch Player LeftAsteroid"));
        // Time scale 0 also stops game time, so no spawns or motion follow.
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(GameObject.Find("GameUI"));
        Assert.NotNull(GameObject.Find("GameOverUI"));
    }

    [Fact]
    public void CleanerEndsTheGameAndDestroysAsteroids()
    {
        Engine.Boot(1);
        Assert.Contains("sound AsteroidHit", Run("touch Cleaner Player"));
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("GameOverUI"));
        // Contact ignores the time scale, so the Cleaner still acts after the game has stopped.
        Run("touch Cleaner RightAsteroid");
        Assert.Null(GameObject.Find("RightAsteroid"));
    }

    [Fact]
    public void PlanetCleanerDestroysPlanetsOnly()
    {
        Engine.Boot(1);
        // The tap spawns the planet copy that the first touch needs.
        Run("tap", "touch PlanetCleaner Planet(Clone)", "touch PlanetCleaner LeftAsteroid");
        Assert.Null(GameObject.Find("Planet(Clone)"));
        Assert.NotNull(GameObject.Find("LeftAsteroid"));
    }

    [Fact]
    public void SpawnersSpawnAgainInGameTime()
    {
        Engine.Boot(1);
        Run("tap");
        // Positions are compared as text with two decimals.
        Assert.Equal(Position("GemSpawner").ToString(), Gems().Single().transform.position.ToString());
        Assert.Equal(Position("PlanetSpawner").ToString(), Position("Planet(Clone)").ToString());
        // Only 0.9 s plus the tap's frame has passed, under the spawnMinTime of 1, so no second
        // gem yet.
        Run("wait 0.9");
        Assert.Single(Gems());
        // About 2.12 s have now passed, beyond the spawnMaxTime of 2.
        Run("wait 1.2");
        Assert.True(Gems().Length >= 2);
        // With timeScale 0 each frame adds no game time, so no pending Invoke comes due and the
        // count holds.
        Run("click Pause", "wait 5");
        int paused = Gems().Length;
        Run("wait 5");
        Assert.Equal(paused, Gems().Length);
    }

    [Fact]
    public void GemsSpinAndAsteroidsMove()
    {
        Engine.Boot(1);
        Run("tap", "wait 1");
        // The gem copy is made during the tap's frame, after that frame's Update pass, so it turns
        // for the next 60 frames, one second: 100 degrees. The asteroids update in all 61 frames:
        // 61 × 3 / 60 = 3.05 from ±5.
        Assert.Equal(100f, Gems()[0].transform.eulerAngles.z, 2);
        Assert.Equal(-1.95f, Position("LeftAsteroid").x, 3);
        Assert.Equal(1.95f, Position("RightAsteroid").x, 3);
        Run("click Pause", "wait 1");
        // Clicking Pause sets timeScale to 0 before its frame runs, so nothing turns or moves.
        Assert.Equal(100f, Gems()[0].transform.eulerAngles.z, 2);
        Assert.Equal(-1.95f, Position("LeftAsteroid").x, 3);
        Assert.Equal(1.95f, Position("RightAsteroid").x, 3);
    }

    [Fact]
    public void PauseAndResume()
    {
        Engine.Boot(1);
        Assert.Contains("sound ButtonClick", Run("click Pause"));
        Assert.NotNull(GameObject.Find("PauseMenuUI"));
        Assert.Null(GameObject.Find("GameUI"));
        Assert.Null(GameObject.Find("TapUI"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("sound ButtonClick", Run("click Resume"));
        Assert.Null(GameObject.Find("PauseMenuUI"));
        Assert.NotNull(GameObject.Find("GameUI"));
        Assert.NotNull(GameObject.Find("TapUI"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RetryReloadsAndHomeLeaves()
    {
        Engine.Boot(1);
        Run("click Pause", "click ReTry");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(GameObject.Find("PauseMenuUI"));
        // Load does not reset the time scale, so the 1 here comes from the scripts.
        Assert.Equal(1f, Time.timeScale);
        Run("click Pause", "click GoHome");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(5f, true)]
    [InlineData(0f, false)]
    public void LevelOneShowsAtHeightFive(float y, bool shown)
    {
        Engine.Boot(1);
        GameObject.Find("Player").transform.position = new Vector3(0f, y, 0f);
        Run("tap");
        // One frame at height 5 shows LevelOne; at 0 it stays hidden.
        Assert.Equal(shown, GameObject.Find("LevelOne") != null);
    }

    [Fact]
    public void UnknownCommandsAreReported()
    {
        // jump is no verb, no active script in the fresh menu declares GetTenGemsRED, and the menu
        // has no Player to touch.
        Assert.Equal("not understood: jump\nnot understood: click GetTenGemsRED\nnot understood: touch Player Menu\n",
            Run("jump", "click GetTenGemsRED", "touch Player Menu"));
    }
}
