/*
 * Tests drive the game through Host.Run text commands (load, down, drag, up, hit, click, back,
 * wait), each of which returns a status line such as "Game | 1:0 | time runs | sound 1 music 1".
 * They then inspect scene objects looked up by name. The constructor resets shared state and
 * reloads Game, so every test begins at level 0 with cleared prefs and full volume. Two tests
 * instead launch the program as a separate dotnet process to check what survives a restart and how
 * the system language is picked.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts run through the example's scenes and events, as the program joins them.
public class GameTests
{
    /// <summary>
    /// Runs once, before the first instance constructor, so Game has already been loaded when that
    /// constructor first reads MApplication.instance.
    /// </summary>
    static GameTests()
    {
        Host.Run("load Game");
    }

    /// <summary>
    /// xUnit builds a new instance for every test, so this resets level, prefs and volumes before
    /// each one. It then reloads Game so the scene picks up the reset values.
    /// </summary>
    public GameTests()
    {
        MApplication.instance.currentLevel = 0;
        PlayerPrefs.DeleteAll();
        MSound.volume = MMusic.volume = 1;
        Host.Run("load Game");
    }

    /// <summary>
    /// Only the last command's status is returned; with no lines the result is null.
    /// </summary>
    static string Run(params string[] lines)
    {
        string state = null;
        foreach (var line in lines) state = Host.Run(line);
        return state;
    }

    /// <summary>
    /// Instantiated objects carry a "(Clone)" suffix, so that name is tried second. If neither name
    /// exists, GetComponent is called on null and throws.
    /// </summary>
    static T Find<T>(string name) where T : class
    {
        return (GameObject.Find(name) ?? GameObject.Find(name + "(Clone)")).GetComponent<T>();
    }

    // Runs the program itself in dir, with LANG set, and gives its output.
    static string Start(string dir, string input, string lang = "C.UTF-8")
    {
        // Closing standard input after writing lets the program see the end of its commands and
        // exit.
        var info = new ProcessStartInfo("dotnet", typeof(Host).Assembly.Location) { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
        // LC_ALL is set too because it overrides LANG when the locale is chosen.
        info.Environment["LANG"] = info.Environment["LC_ALL"] = lang;
        var program = Process.Start(info);
        program.StandardInput.Write(input);
        program.StandardInput.Close();
        // Output is read to the end before WaitForExit, so a full output pipe cannot block the
        // child while the test waits on it.
        var output = program.StandardOutput.ReadToEnd();
        program.WaitForExit();
        return output;
    }

    [Fact]
    public void ServeRallyAndWinSaveTheStarsAndMoveTheLevelOn()
    {
        Assert.True(Find<AudioSource>("whistle").isPlaying);
        var enemies = UnityEngine.Object.FindObjectsOfType(typeof(EnemyScript)).Cast<EnemyScript>().ToArray();
        Assert.Equal(2, enemies.Length);
        Assert.Equal(enemies[0].isGirl, enemies[1].isGirl);
        Assert.Equal(-4, CharacterController.Instance.transform.position.x);
        var ball = Find<Rigidbody2D>("Ball");

        // A drag from 640,360 to 540,260 is 100 pixels on each axis, a length of 100√2 ≈ 141.4.
        Run("down Input 640 360", "drag Input 540 260");
        Assert.Equal(1, ball.gravityScale);
        Assert.Equal(9, ball.velocity.y, 3);
        // The expected power √2/3 ≈ 0.471 is that drag length divided by 300.
        Assert.Equal(Math.Sqrt(2) / 3, Find<MSlider>("PowerBar").value, 3);
        // A rotation's quaternion z is sin(angle/2), so sin(π/8) means the arrow turned 45°, the
        // drag's direction.
        Assert.Equal(Math.Sin(Math.PI / 8), Find<Transform>("Arrow").rotation.z, 3);
        Run("up Input 540 260");
        Assert.False(UserInputScript.isValid);
        // A press while input is closed neither re-aims the hit nor, released after the landing, closes input.
        Run("down Input 640 360", "drag Input 740 460", "up Input 740 460", "down Input 640 360");
        // Velocity x = -0.4 + 135·0.02 = 2.3, and y = 9 + 0.471·800·0.02 ≈ 16.54. Both still use
        // the first aim's power, so the later drag did not re-aim.
        Run("hit Player", "hit Player");
        Assert.Equal(-0.4f + 135 * 0.02f, ball.velocity.x, 3);
        Assert.Equal(9 + Math.Sqrt(2) / 3 * 800 * 0.02, ball.velocity.y, 2);

        // A landing in the enemy court scores for the user, and the release then starts the next
        // serve.
        Assert.StartsWith("Game | 1:0 |", Run("hit EnemyCourt", "up Input 640 360"));
        // After a point the ball is held still, input opens again and the player goes back to
        // Prepare.
        Assert.Equal(0, ball.gravityScale);
        Assert.Equal(0, ball.velocity.y);
        Assert.True(UserInputScript.isValid);
        Assert.True(Find<Animator>("Player").GetBool("Prepare"));
        Run("hit UserCourt");
        // The user's second point ends the game, so one more point than the 1:1 a test here
        // reaches decides it.
        Assert.Equal("Game | 2:1 Win! | time stopped | sound 1 music 1", Run("hit EnemyCourt"));
        Assert.True(Find<AudioSource>("win").isPlaying);
        var profile = MApplication.instance.profile;
        // The win stores 2 stars for level 0, raises levels and maxLevels to 1 and advances
        // currentLevel.
        Assert.Equal((2, 1, 1, 1), (profile.getStars(0), profile.levels, profile.maxLevels, MApplication.instance.currentLevel));
        profile.levels = profile.maxLevels = 5;
        MApplication.instance.currentLevel = 0;
        // Winning level 0 again when the counters are already at 5 leaves them unchanged.
        Run("load Game", "hit EnemyCourt", "hit EnemyCourt");
        Assert.Equal((5, 5), (profile.levels, profile.maxLevels));
    }

    [Fact]
    public void OutScoresAgainstTheLastToTouchAndTheEnemyCanWin()
    {
        var ball = Find<Rigidbody2D>("Ball");
        Run("down Input 640 360", "up Input 640 360", "hit Player");
        // With the ball at y = -2, touching the enemy leaves its velocity as it was.
        ball.transform.position = new Vector3(0, -2, 0);
        var before = ball.velocity.x;
        Run("hit Enemy");
        Assert.Equal(before, ball.velocity.x);
        ball.transform.position = new Vector3(0, 1, 0);
        // At y = 1 the enemy's touch lowers x velocity by between 1.6 and 2.
        Run("hit Enemy");
        Assert.InRange(ball.velocity.x - before, -2.001f, -1.599f);
        // The enemy touched last, so the ball going out scores for the user.
        Assert.StartsWith("Game | 1:0 |", Run("hit Out"));

        Run("down Input 640 360", "up Input 640 360", "wait 0.5", "hit Player");
        // This time the player touched last, so going out gives the enemy the point.
        Assert.StartsWith("Game | 1:1 |", Run("hit Out"));
        Assert.Equal("Game | 1:2 Lose! | time stopped | sound 1 music 1", Run("hit UserCourt"));
        Assert.True(Find<AudioSource>("loose").isPlaying);
        // A loss keeps the current level.
        Assert.Equal(0, MApplication.instance.currentLevel);
    }

    [Fact]
    public void PauseComesByButtonOrBackButNotUnderTheResult()
    {
        // Pressing alone does not pause; only the release does.
        Run("down PauseBtn 0 0");
        Assert.False(MPause.shown);
        Assert.Contains("time stopped", Run("up PauseBtn 0 0"));
        Assert.True(MPause.shown);
        Assert.Contains("time runs", Run("back"));
        Assert.False(MPause.shown);
        Assert.Contains("time stopped", Run("back"));
        // Two user-court landings end the game at 0:2, and back then does not open the pause over
        // the result.
        Run("back", "hit UserCourt", "hit UserCourt", "back");
        Assert.False(MPause.shown);
    }

    [Fact]
    public void ResultButtonsLoadTheirScenesAndLetTimeRun()
    {
        foreach (var (button, scene) in new[] { ("MenuBtn", "Menu"), ("ResumeBtn", "Levels"), ("ReplayBtn", "Game") })
        {
            Assert.Contains("time stopped", Run("load Game", "hit UserCourt", "hit UserCourt"));
            // The finish collider spans the world view's full width.
            Assert.Equal(MApplication.instance.worldViewArea.width, Find<BoxCollider2D>("Finish").size.x);
            Assert.StartsWith(scene + " | ", Run("click " + button));
            // Each result button lets time run again after the scene it loads.
            Assert.Contains("time runs", Run("wait 1"));
        }
    }

    [Fact]
    public void SettingsMuteRestoreAndSlideEachChannelAndGoBack()
    {
        Run("load Settings", "click SoundBtn");
        var profile = MApplication.instance.profile;
        // A muted channel shows its button at half alpha and sets its slider to 0.
        Assert.Equal((0f, 0f, 0.5f, 0f), (MSound.volume, profile.soundVolume, Find<SpriteRenderer>("SoundBtn").color.a, Find<MSlider>("SoundSlider").value));
        Run("click SoundBtn", "click MusicBtn");
        Assert.Equal((1f, 1f), (MSound.volume, Find<SpriteRenderer>("SoundBtn").color.a));
        Assert.Equal((0f, 0f, 0f, 0.5f), (MMusic.volume, Find<AudioSource>("Music").volume, profile.musicVolume, Find<SpriteRenderer>("MusicBtn").color.a));
        // Dragging to x = 2000 clamps the slider at 1, and dragging to 0 mutes the sound channel.
        Run("drag MusicSlider 2000 0", "drag SoundSlider 0 0");
        Assert.Equal((1f, 1f, 1f, 1f), (Find<MSlider>("MusicSlider").value, MMusic.volume, profile.musicVolume, Find<SpriteRenderer>("MusicBtn").color.a));
        Assert.Equal((0f, 0f, 0.5f), (MSound.volume, profile.soundVolume, Find<SpriteRenderer>("SoundBtn").color.a));
        Assert.StartsWith("Menu | ", Run("load Settings", "back"));
        Assert.StartsWith("Menu | ", Run("load Settings", "click BackBtn"));
    }

    [Fact]
    public void ProfileKeepsValuesAndStoresTheAccountAsXml()
    {
        var profile = new UserProfile();
        Assert.Equal((1f, 1f, 0, 0, 0), (profile.soundVolume, profile.musicVolume, profile.levels, profile.maxLevels, profile.getStars(3)));
        // Building a profile writes the account as XML under the key "jsonAccountInfo".
        Assert.Contains("<GameAccount", PlayerPrefs.GetString("jsonAccountInfo"));
        profile.soundVolume = 0.25f;
        profile.levels = profile.maxLevels = 4;
        profile.setStars(3, 2);
        // A second profile reads the values back, so each setter stores them without an explicit
        // save.
        var later = new UserProfile();
        Assert.NotNull(later.Account);
        Assert.Equal((0.25f, 4, 4, 2), (later.soundVolume, later.levels, later.maxLevels, later.getStars(3)));
        PlayerPrefs.DeleteAll();
        later.save();
        Assert.Contains("<GameAccount", PlayerPrefs.GetString("jsonAccountInfo"));
    }

    [Fact]
    public void VolumesSurviveARestartOfTheProgram()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        Start(dir, "load Settings\nclick MusicBtn\n");
        // The second run, started with no input, reports music still muted by the first run in the
        // same directory.
        Assert.StartsWith("Game | 0:0 | time runs | sound 1 music 0", Start(dir, "").Split('\n')[1]);
    }

    [Fact]
    public void TheSystemLanguagePicksTheLineAndEnglishStandsInForOthers()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        Assert.Contains("0:2 Niederlage!", Start(dir, "hit UserCourt\nhit UserCourt\n", "de_DE.UTF-8"));
        // Polish has no line of its own, so the English text appears.
        Assert.Contains("0:2 Lose!", Start(dir, "hit UserCourt\nhit UserCourt\n", "pl_PL.UTF-8"));
    }

    [Fact]
    public void LevelsHaveTargetsAndInfoOnlyInsideTheList()
    {
        for (int level = 0; level < 8; level++)
            Assert.Equal(level + 2, LevelMaster.InitializeGameLevel(level));
        Assert.Throws<IndexOutOfRangeException>(() => LevelMaster.InitializeGameLevel(8));
        var app = MApplication.instance;
        foreach (var (level, listed) in new[] { (-1, false), (0, true), (7, true), (8, false) })
        {
            app.currentLevel = level;
            Assert.Equal(listed, app.currentLevelInfo != null);
        }
    }

    [Fact]
    public void ResizeCutsTheBannerAndFitsTheDesignSize()
    {
        var app = MApplication.instance;
        try
        {
            app.resize();
            // At 1280×720 a 50-pixel band is cut off the bottom, leaving 670. The world view is
            // 12.8 × 6.7 units (1280/100, 670/100), and orthographicSize is 720/200 = 3.6.
            Assert.Equal((0f, 50f, 1280f, 670f, 1f, 3.6f), (app.viewArea.x, app.viewArea.y, app.viewArea.width, app.viewArea.height, app.scaleFactor, Camera.main.orthographicSize));
            Assert.Equal(-6.4f, app.worldViewArea.x, 3);
            Assert.Equal(-3.1f, app.worldViewArea.y, 3);
            Assert.Equal(12.8f, app.worldViewArea.width, 3);
            Assert.Equal(6.7f, app.worldViewArea.height, 3);
            Screen.width = 1920;
            Screen.height = 1030;
            app.resize();
            // 1920 / 1280 gives a scale of 1.5.
            Assert.Equal(1.5f, app.scaleFactor);
            Screen.width = 720;
            Screen.height = 1280;
            app.resize();
            Assert.Equal((720f, 1280f), (app.appWidth, app.appHeight));
            // In portrait, orthographicSize follows the 1280-pixel height: 1280/200 = 6.4.
            Assert.Equal(6.4f, Camera.main.orthographicSize, 3);
        }
        finally
        {
            // The screen is restored so later tests see the default size.
            Screen.width = 1280;
            Screen.height = 720;
            app.resize();
        }
    }

    [Fact]
    public void MusicOutlivesLoadsDropsItsTwinAndObeysStopAndVolume()
    {
        var music = Find<MMusic>("Music");
        Run("load Settings");
        // Loading another scene keeps the one Music object.
        Assert.Same(music, UnityEngine.Object.FindObjectsOfType(typeof(MMusic)).Single());
        var jingle = new GameObject("Jingle");
        jingle.AddComponent<AudioSource>();
        jingle.AddComponent<MMusic>();
        jingle.SendMessage("Awake");
        try
        {
            MMusic.volume = 0.3f;
            Assert.Equal((0.3f, 0.3f), (music.audio.volume, jingle.audio.volume));
            music.play();
            jingle.audio.Play();
            // stop acts only on the named music, while stopAll also stops the jingle.
            MMusic.stop("Music");
            Assert.Equal((false, true), (music.audio.isPlaying, jingle.audio.isPlaying));
            MMusic.stopAll();
            Assert.False(jingle.audio.isPlaying);
        }
        finally
        {
            // The jingle is removed from the static musics registry so later tests do not find it.
            MMusic.musics.Remove("Jingle");
            UnityEngine.Object.Destroy(jingle);
        }
    }

    [Fact]
    public void MaskFadesToBlackAndShowsClearAfterASecond()
    {
        var animator = Find<Animator>("Mask");
        MaskScript.Instance.Fade();
        Run("wait 0.9");
        Assert.Equal((true, false), (animator.GetBool("Fade"), animator.GetBool("Black")));
        // Fade stays on for just under a second, then turns into Black.
        Run("wait 0.1");
        Assert.Equal((false, true), (animator.GetBool("Fade"), animator.GetBool("Black")));
        MaskScript.Instance.Show();
        Assert.True(animator.GetBool("Show"));
        Run("wait 1");
        // One second after Show, both Show and Black are cleared.
        Assert.Equal((false, false), (animator.GetBool("Show"), animator.GetBool("Black")));
    }
}
