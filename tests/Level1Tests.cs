/*
 * Level 1 and sign-reading tests: each test loads a scene through Game.Load, sends the player's
 * trigger messages to a sign, and runs 0.25 s frames with Mouse0 or E held. It then asserts on the
 * sign panel, the shown number, whether the player can move, the camera and the sounds played.
 * Read packs a whole read into one call, and Picture and Counter read a sign's images and the
 * level's sign count.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;
using static Scenes;

public class Level1Tests
{
    /// <summary>
    /// Depth-first, so the canvas's own Text wins over any child's; it reads an empty string until
    /// a sign counts, then "n/9".
    /// </summary>
    private static Text Counter => GameObject.Find("CanvasLevel").GetComponentInChildren<Text>();

    /// <summary>
    /// Holds the mouse button at the sign for that long, then lets go.
    /// </summary>
    private static void Read(SignScript sign, float seconds)
    {
        Touch(sign);
        // One held Stay per started 0.25 s, so 4.5 s gives 18 frames with Mouse0 down and 1.5 s
        // gives 6; the last Stay, with no key, is the frame that lets go.
        for (float time = 0f; time < seconds; time += 0.25f)
        {
            Stay(sign, KeyCode.Mouse0);
        }
        Stay(sign);
    }

    private static Color Picture(SignScript sign, int n)
    {
        return sign.transform.Find("Sign Panel").Find("Image " + n).GetComponent<RawImage>().color;
    }

    [Fact]
    public void HoldingTheMouseAtASignCountsUpToItsNumberThenCountsTheSign()
    {
        Load("Level1");
        SignScript sign = Find<SignScript>("Sign 3");
        GameObject panel = sign.transform.Find("Sign Panel").gameObject;
        Text number = panel.transform.Find("Number").GetComponent<Text>();
        Touch(sign);
        Assert.True(Shown(sign.gameObject, "Mouse Prompt"));
        Stay(sign, KeyCode.Mouse0);
        Assert.Equal((true, false, false, false, 1), (panel.activeSelf, Shown(sign.gameObject, "Mouse Prompt"), Player.canMove, CameraActive, Played("Page Sound")));
        // Seven held frames, 1.75 s in all, show and sound number 1 with its red at 1/3, a third
        // of the way to the sign's 3.
        Run(1.5f, KeyCode.Mouse0);
        Assert.Equal(("1", 1), (number.text, Played("1", "SignAudioManager")));
        Assert.Equal(1f / 3f, number.color.r, 3);
        Assert.Equal((Color.white, new Color(0f, 0f, 0f, 1f)), (Picture(sign, 1), Picture(sign, 2)));
        Run(1.25f, KeyCode.Mouse0);
        Assert.Equal(("1", 0), (number.text, Played("2", "SignAudioManager")));
        // By 4.75 s held the sign reaches its own number, 3, at full red, yet it is not counted
        // yet.
        Run(1.75f, KeyCode.Mouse0);
        Assert.Equal(("3", 1, Color.white, 0), (number.text, Played("3", "SignAudioManager"), Picture(sign, 3), Played("Magical Number")));
        Assert.Equal(1f, number.color.r, 3);
        Run(1.5f, KeyCode.Mouse0);
        Stay(sign);
        Assert.False(panel.activeSelf);
        Assert.True(Shown(sign.gameObject, "3D Number"));
        Assert.Equal((true, true, 1, "1/9"), (Player.canMove, CameraActive, Played("Magical Number"), Counter.text));
    }

    [Fact]
    public void ASignCountsOnlyAfterItsFullWaitAndOnlyOnceAndLeavingDarkensIt()
    {
        Load("Level1");
        SignScript sign = Find<SignScript>("Sign 3");
        Text number = sign.transform.Find("Sign Panel").Find("Number").GetComponent<Text>();
        Read(sign, 4.5f);
        Color full = number.color;
        Assert.True(Shown(sign.gameObject, "Sign Panel"));
        Assert.Equal("", Counter.text);
        // With the release frame these make five idle frames and still no count; two more, seven
        // in all, close the panel and count the sign.
        Stay(sign);
        Stay(sign);
        Stay(sign);
        Stay(sign);
        Assert.Equal("", Counter.text);
        Stay(sign);
        Stay(sign);
        Assert.False(Shown(sign.gameObject, "Sign Panel"));
        Assert.Equal("1/9", Counter.text);
        Read(sign, 6f);
        Assert.Equal((1, "1/9", full), (Played("Magical Number"), Counter.text, number.color));
        // A 1.5 s read after a full one starts again from number 1, and leaving mid-read hides the
        // panel and turns image 1 black again.
        Read(sign, 1.5f);
        Assert.Equal(Color.white, Picture(sign, 1));
        Assert.Equal(1f / 3f, number.color.r, 3);
        Touch(sign, "OnTriggerExit");
        Assert.False(Shown(sign.gameObject, "Sign Panel"));
        Assert.Equal(new Color(0f, 0f, 0f, 1f), Picture(sign, 1));
    }

    [Fact]
    public void TheNinthSignWinsLevel1()
    {
        Load("Level1", () =>
        {
            // Plain Level1 already holds Sign 3, so only the other eight are added, 10 units apart
            // along x.
            for (int n = 1; n <= 9; n++)
            {
                if (n != 3)
                {
                    Sign(n, new Vector3(n * 10f, 0f, 8f));
                }
            }
        });
        GameObject levelManager = GameObject.Find("LevelManager");
        for (int n = 1; n <= 9; n++)
        {
            Assert.False(Shown(levelManager, "Canvas Next Level"));
            // Sign n is held for 1.5 n + 1.5 s, e.g. 6 s for sign 3 and 15 s for sign 9; the win
            // canvas must stay hidden until the ninth.
            Read(Find<SignScript>("Sign " + n), 1.5f * n + 1.5f);
        }
        Assert.Equal("9/9", Counter.text);
        Assert.True(Shown(levelManager, "Canvas Next Level"));
        Assert.Equal((false, false, true, 1), (Player.canMove, CameraActive, Cursor.visible, Played("Victory")));
        Assert.False(Find<AudioManager>("AudioManager").sounds[0].source.isPlaying);
    }

    [Fact]
    public void ReadingSignTogglesItsPanelWithEOrAClickAndClosesOnLeaving()
    {
        Load("Level2", () =>
        {
            GameObject board = Make("Board");
            Add<SignReadScript>(board, "_mouseImage", Make("Prompt", board, false).AddComponent<Image>(), "_signPanel", Make("Page", board, false));
        });
        SignReadScript reading = Find<SignReadScript>("Board");
        GameObject board = reading.gameObject;
        Touch(reading);
        Assert.True(Shown(board, "Prompt"));
        // Two frames with E held open the page once, with one page sound, so holding the key on
        // does not toggle it back.
        Run(0.5f, KeyCode.E);
        Assert.Equal((true, false, 1), (Shown(board, "Page"), Shown(board, "Prompt"), Played("Page Sound")));
        Run(0.25f);
        Run(0.25f, KeyCode.Mouse0);
        Assert.Equal((false, true), (Shown(board, "Page"), Shown(board, "Prompt")));
        Run(0.25f);
        Run(0.25f, KeyCode.E);
        Touch(reading, "OnTriggerExit");
        Assert.Equal((false, false, 2), (Shown(board, "Page"), Shown(board, "Prompt"), Played("Page Sound")));
    }
}
