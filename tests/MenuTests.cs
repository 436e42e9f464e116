/*
 * Drives the main menu, level chooser, audio, game-over, pause, end-of-level and exit-zone scripts
 * through the helpers imported from Game and Scenes, then checks scene names, panel visibility,
 * cursor state, time scale and sound play counts. Each test starts with Load, which can take a
 * callback that builds extra objects the test needs, and then either calls the scripts' public
 * methods or advances time with Run, optionally while holding keys. Once a scene has been
 * reloaded, a test looks up its objects again rather than reusing earlier references.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;
using static Scenes;

public class MenuTests
{
    /// <summary>
    /// Reads the name of the scene that is active at the moment of the call, so every assertion
    /// that uses it sees the latest transition.
    /// </summary>
    private static string Active => SceneManager.GetActiveScene().name;

    [Fact]
    public void MainMenuFreesTheCursorSwapsPanelsPlaysSoundsAndStartsLevel1()
    {
        // The cursor is hidden and locked first, so the check after loading shows that opening the
        // main menu is what frees it.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        Load("MainMenu");
        Assert.Equal((true, CursorLockMode.None), (Cursor.visible, Cursor.lockState));
        GameObject canvas = GameObject.Find("Canvas");
        MainMenuScript menu = canvas.GetComponent<MainMenuScript>();
        menu.CloseMainPanel();
        // Closing the main panel must also reveal the chooser, so both panels are compared in one
        // tuple.
        Assert.Equal((false, true), (Shown(canvas, "Main Panel"), Shown(canvas, "Choose Level Panel")));
        menu.CloseChooseLevelPanel();
        Assert.Equal((true, false), (Shown(canvas, "Main Panel"), Shown(canvas, "Choose Level Panel")));
        menu.PlayHoverMouseSound();
        menu.PlayOnClick();
        // Each clip must have played exactly once, so the hover and click methods each play only
        // their own sound.
        Assert.Equal((1, 1), (Played("UI Mouse Hover"), Played("UI Mouse Click")));
        menu.Exit();
        // Exit only raises the quit flag here, and the test goes on to show that Play still loads
        // Level1.
        Assert.True(Application.quitAsked);
        menu.Play();
        Assert.Equal("Level1", Active);
    }

    [Fact]
    public void LevelSelectResetsTimeAndLoadsEachLevel()
    {
        // The main menu is reloaded on every pass, so each GoToLevelN call starts from the same
        // state.
        for (int level = 1; level <= 5; level++)
        {
            Load("MainMenu");
            // Time is stopped before each call, so the assertion shows that GoToLevelN sets the
            // time scale back to 1.
            Time.timeScale = 0f;
            LevelsChoose chooser = GameObject.Find("Canvas").transform.Find("Choose Level Panel").GetComponent<LevelsChoose>();
            // GoToLevel1 to GoToLevel5 are reached by name through reflection. If a name has no
            // matching method, GetMethod returns null and the Invoke call throws.
            typeof(LevelsChoose).GetMethod("GoToLevel" + level).Invoke(chooser, null);
            Assert.Equal("Level" + level, Active);
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void AudioManagerGivesEachSoundASourceAndPlaysTheLevelTheme()
    {
        // The Radio's first sound is edited in the load callback, and the assertions after loading
        // expect its AudioSource to carry the same clip, volume 0.5, pitch 2 and loop.
        Load("Level2", () =>
        {
            Sound song = Audio("Radio", "Song").sounds[0];
            song.volume = 0.5f;
            song.pitch = 2f;
            song.loop = true;
        });
        Sound radio = Find<AudioManager>("Radio").sounds[0];
        Assert.Same(radio.clip, radio.source.clip);
        Assert.Equal((0.5f, 2f, true), (radio.source.volume, radio.source.pitch, radio.source.loop));
        AudioManager audio = Find<AudioManager>("AudioManager");
        // On Level2 the first sound is playing, and the counts show that it is Main Theme and not
        // Sci-fi Main Theme.
        Assert.True(audio.sounds[0].source.isPlaying);
        Assert.Equal((1, 0), (Played("Main Theme"), Played("Sci-fi Main Theme")));
        // The total play count over all sources stays at 1, so an unknown name plays nothing and
        // does not throw.
        audio.Play("No Such Sound");
        Assert.Equal(1, audio.sounds.Sum(s => s.source.played.Count));
        audio.PlayOneShot("Right");
        audio.Stop("Main Theme");
        Assert.Equal(1, Played("Right"));
        Assert.False(audio.sounds[0].source.isPlaying);
        // Main Theme reads 0 again after Level5 loads, which shows that the counts start over with
        // each load and that Level5 plays the Sci-fi theme.
        Load("Level5");
        Assert.Equal((0, 1), (Played("Main Theme"), Played("Sci-fi Main Theme")));
    }

    [Fact]
    public void LosingTheLastLifeShowsTheGameOverPanelUntilTheLevelReloads()
    {
        // A Game Over object carrying GameOverScript is added so that RestartLevel can be called
        // on it later.
        Load("Level2", () => Make("Game Over").AddComponent<GameOverScript>());
        GameObject canvas = GameObject.Find("Canvas");
        UIManager ui = canvas.GetComponent<UIManager>();
        // The player starts with three lives, as the reload check shows. Two hits therefore leave
        // the panel hidden, and the third hit shows it.
        Player.Damage();
        Player.Damage();
        Assert.False(Shown(canvas, "Game Over Panel"));
        Player.Damage();
        Assert.True(Shown(canvas, "Game Over Panel"));
        Assert.False(Find<AudioManager>("AudioManager").sounds[0].source.isPlaying);
        Assert.Equal(1, Played("Game Over"));
        Assert.True(Cursor.visible);
        // Turning the panel off hides it and the cursor, but after one simulated quarter second it
        // shows again, because life is still zero.
        ui.GameOverPanelOff();
        Assert.False(Shown(canvas, "Game Over Panel"));
        Assert.False(Cursor.visible);
        Run(0.25f);
        Assert.True(Shown(canvas, "Game Over Panel"));
        // Continue reloads Level2 with three lives, and the Canvas is found again because the old
        // reference belongs to the replaced scene.
        ui.GameOverContinueButton();
        Assert.Equal(("Level2", 3), (Active, Player.life));
        Assert.False(Shown(GameObject.Find("Canvas"), "Game Over Panel"));
        Run(0.25f);
        // A hit plus a stopped clock set up the state that RestartLevel on GameOverScript must
        // reset: full life and a time scale of 1.
        Player.Damage();
        Time.timeScale = 0f;
        Find<GameOverScript>("Game Over").RestartLevel();
        Assert.Equal(("Level2", 3, 1f), (Active, Player.life, Time.timeScale));
    }

    [Fact]
    public void PAndEscapePauseAndResumeAndThePauseMenuButtonsWork()
    {
        Load("Level3");
        GameObject canvas = GameObject.Find("Canvas");
        UIManager ui = canvas.GetComponent<UIManager>();
        // These are the objects under the canvas that the pause menu shows and hides together.
        string[] buttons = { "Pause Menu", "Resume", "Restart", "Choose Level", "Main Menu" };
        Run(0.25f, KeyCode.P);
        Assert.Equal(0f, Time.timeScale);
        Assert.All(buttons, b => Assert.True(Shown(canvas, b)));
        Assert.True(Cursor.visible);
        // A second run that holds P does not unpause. A key-free run follows, so the Escape press
        // that comes next resumes the game, hides the buttons and hides the cursor.
        Run(0.25f, KeyCode.P);
        Assert.Equal(0f, Time.timeScale);
        Run(0.25f);
        Run(0.25f, KeyCode.Escape);
        Assert.Equal(1f, Time.timeScale);
        Assert.All(buttons, b => Assert.False(Shown(canvas, b)));
        Assert.False(Cursor.visible);
        Run(0.25f);
        // The game is paused again so that ResumeGame is tested from a paused state.
        Run(0.25f, KeyCode.P);
        ui.ResumeGame();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown(canvas, "Pause Menu"));
        ui.ChooseLevelOn();
        Assert.True(Shown(canvas, "Choose Level Canvas"));
        ui.ChooseLevelOff();
        Assert.False(Shown(canvas, "Choose Level Canvas"));
        ui.PlayHoverMouseSound();
        ui.PlayOnClick();
        Assert.Equal((1, 1), (Played("UI Mouse Hover"), Played("UI Mouse Click")));
        Player.Damage();
        // The time scale is zeroed before the restart and again before the return to the menu, so
        // each call must set it back to 1.
        Time.timeScale = 0f;
        ui.RestartLevel();
        Assert.Equal(("Level3", 3, 1f), (Active, Player.life, Time.timeScale));
        Time.timeScale = 0f;
        // The UIManager is found again because RestartLevel reloaded the scene, which leaves ui
        // pointing at the old canvas.
        Find<UIManager>("Canvas").ReturnMainMenu();
        Assert.Equal(("MainMenu", 1f), (Active, Time.timeScale));
    }

    [Fact]
    public void EndOfLevelCanvasGoesToTheNextLevelTheMenuOrTheChooser()
    {
        // Levels 1 to 4 each move on to the next numbered level through the end canvas that
        // EndCanvas builds.
        for (int level = 1; level <= 4; level++)
        {
            Load("Level" + level, () => EndCanvas());
            Find<CanvasNextLevelScript>("End Canvas").NextLevel();
            Assert.Equal("Level" + (level + 1), Active);
        }
        Load("Level5", () => EndCanvas());
        GameObject canvas = GameObject.Find("End Canvas");
        CanvasNextLevelScript end = canvas.GetComponent<CanvasNextLevelScript>();
        // On Level5, NextLevel leaves Level5 as the active scene.
        end.NextLevel();
        Assert.Equal("Level5", Active);
        string[] parts = { "Next", "Menu", "Choose", "Chooser" };
        end.ChooseLevel();
        // ChooseLevel hides the three main buttons and shows the chooser, and ReturnEndPanel then
        // reverses both changes.
        Assert.Equal(new[] { false, false, false, true }, parts.Select(p => Shown(canvas, p)));
        end.ReturnEndPanel();
        Assert.Equal(new[] { true, true, true, false }, parts.Select(p => Shown(canvas, p)));
        end.MainMenu();
        Assert.Equal("MainMenu", Active);
    }

    /// <summary>
    /// Wires a new CanvasNextLevelScript on End Canvas: _panelChooseLevel gets the Chooser child,
    /// made with false, and _mainButtons gets the Next, Menu and Choose children. The fields and
    /// their values are passed to Add as name, value pairs.
    /// </summary>
    private static void EndCanvas()
    {
        GameObject canvas = Make("End Canvas");
        Add<CanvasNextLevelScript>(canvas, "_panelChooseLevel", Make("Chooser", canvas, false),
            "_mainButtons", new[] { Make("Next", canvas), Make("Menu", canvas), Make("Choose", canvas) });
    }

    [Fact]
    public void ExitZoneLoadsTheNextSceneAfterOneAndAHalfSecondsInOneStay()
    {
        Load("Level2", () => Make("Exit").AddComponent<NextLevel>());
        NextLevel exit = Find<NextLevel>("Exit");
        // Stays before OnTriggerExit must not count toward the timer. Five more stays plus half a
        // second still leave Level2, and only one further stay and a quarter second reach Level3.
        for (int i = 0; i < 5; i++)
        {
            Stay(exit);
        }
        Touch(exit, "OnTriggerExit");
        for (int i = 0; i < 5; i++)
        {
            Stay(exit);
        }
        Run(0.5f);
        Assert.Equal("Level2", Active);
        Stay(exit);
        Run(0.25f);
        Assert.Equal("Level3", Active);
    }
}
