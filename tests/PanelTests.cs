/*
 * Builds computer terminals inside Level4 with Computer and checks the counting panels
 * (PanelScript, PanelScript2) and the question panels (PanelScript3, PanelScript4). Each terminal
 * has its own camera, prompt, panel, count text and nine cubes. Open counts a panel as open when
 * the panel is shown, the terminal's camera is enabled and Camera.main is null. Tests enter a
 * trigger with Touch and open a panel with E or the left mouse button through Run, then read the
 * count text, the number of shown cubes, sound counts and answer colours.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;
using static Scenes;

public class PanelTests
{
    /// <summary>
    /// A computer with its own camera, prompt, panel, count text, nine cubes and the given buttons.
    /// </summary>
    private static void Computer<T>(string name, string prompt, params string[] buttons) where T : Component, new()
    {
        GameObject computer = Make(name);
        GameObject panel = Make("Panel", computer, false);
        Camera camera = Make("Computer Camera", computer).AddComponent<Camera>();
        // The terminal camera starts disabled, so Open stays false until the script switches
        // cameras.
        camera.enabled = false;
        // Each script type keeps its prompt image in a field with a different name, which the
        // prompt argument supplies. _cubes gets Cube 0 to Cube 8 under the panel, all made with
        // false.
        T script = Add<T>(computer, prompt, Make("Prompt", computer, false).AddComponent<Image>(), "_mainCamera", Find<Camera>("Main Camera"),
            "_secondaryCamera", camera, "_textButton", Make("Count", panel).AddComponent<Text>(), "_panelPanel", panel,
            "_cubes", Enumerable.Range(0, 9).Select(i => Make("Cube " + i, panel, false)).ToArray());
        // Each button name serves as both the child object's name and the script field that stores
        // it, which is how Answer later finds the button's Image.
        foreach (string button in buttons)
        {
            GameObject answer = Make(button, panel);
            answer.AddComponent<Image>();
            Engine.Set(script, button, answer.AddComponent<Button>());
        }
    }

    private static string Count(Component computer) => computer.transform.Find("Panel").Find("Count").GetComponent<Text>().text;

    private static int Cubes(Component computer) => Enumerable.Range(0, 9).Count(i => Shown(computer.transform.Find("Panel").gameObject, "Cube " + i));

    private static bool Open(Component computer)
    {
        return Shown(computer.gameObject, "Panel") && computer.transform.Find("Computer Camera").GetComponent<Camera>().enabled && Camera.main == null;
    }

    [Fact]
    public void CountingPanelsOpenWithENearThemAndCountCubesWithinTheirRange()
    {
        Load("Level4", () =>
        {
            Computer<PanelScript>("Computer", "_whiteMouseButton");
            Computer<PanelScript2>("Computer 2", "_whiteMouse");
        });
        PanelScript computer = Find<PanelScript>("Computer");
        Touch(computer);
        Assert.True(Shown(computer.gameObject, "Prompt"));
        Run(0.25f, KeyCode.E);
        Assert.True(Open(computer));
        Assert.Equal((false, true, 1), (Player.canMove, Cursor.visible, Played("Computer On")));
        // Five presses give a count of 4 but only four Cube Plus sounds, so this panel stops at 4
        // and a press past the limit is silent.
        for (int i = 0; i < 5; i++)
        {
            computer.PlusCount();
        }
        Assert.Equal(("4", 4, 4), (Count(computer), Cubes(computer), Played("Cube Plus")));
        computer.MinusCount();
        Assert.Equal(("3", 3, 1), (Count(computer), Cubes(computer), Played("Cube Minus")));
        // A key-free run makes the next E a fresh press, which closes the panel, lets the player
        // move again, and hides the cursor and the prompt.
        Run(0.25f);
        Run(0.25f, KeyCode.E);
        Assert.False(Open(computer));
        Assert.Equal((true, false, false), (Player.canMove, Cursor.visible, Shown(computer.gameObject, "Prompt")));
        PanelScript2 second = Find<PanelScript2>("Computer 2");
        // The player leaves the first computer before touching the second, which opens with the
        // left mouse button instead of E.
        Touch(computer, "OnTriggerExit");
        Touch(second);
        Run(0.25f, KeyCode.Mouse0);
        // Ten presses stop at 9, matching the nine cubes, and ten minus presses stop at 0.
        for (int i = 0; i < 10; i++)
        {
            second.PlusCount();
        }
        Assert.Equal(("9", 9, true), (Count(second), Cubes(second), Open(second)));
        for (int i = 0; i < 10; i++)
        {
            second.MinusCount();
        }
        Assert.Equal(("0", 0), (Count(second), Cubes(second)));
        // ClosePanel closes the panel while the player is still inside the trigger, so the prompt
        // shows again.
        second.ClosePanel();
        Assert.False(Open(second));
        Assert.True(Shown(second.gameObject, "Prompt"));
    }

    [Fact]
    public void QuestionPanelsRewardTheRightAnswerOnceAndCostALifeOncePerWrongButton()
    {
        Load("Level4", () =>
        {
            Computer<PanelScript3>("Question 6", "_whiteMouseImage", "_button2", "_button7", "_button9", "_button4");
            Computer<PanelScript4>("Question 3", "_whiteMouseButton", "_button4", "_button5", "_button6", "_button3");
            // Both question panels get _maxCubes set to 9 before the scene starts.
            Engine.Set(Find<PanelScript3>("Question 6"), "_maxCubes", 9);
            Engine.Set(Find<PanelScript4>("Question 3"), "_maxCubes", 9);
        });
        PanelScript3 six = Find<PanelScript3>("Question 6");
        PanelScript4 three = Find<PanelScript4>("Question 3");
        // Pressing the same wrong button twice costs only one life and plays Wrong once, and the
        // button turns red.
        six.WrongButton7();
        six.WrongButton7();
        Assert.Equal((2, 1, Color.red), (Player.life, Played("Wrong"), Answer(six, "_button7")));
        // The right answer restores the lost life (2 to 3) only once. It turns _button4 green and
        // shows six cubes with the text 6.
        six.RightButton();
        six.RightButton();
        Assert.Equal((3, 1, Color.green), (Player.life, Played("Right"), Answer(six, "_button4")));
        Assert.Equal(("6", 6), (Count(six), Cubes(six)));
        three.RightButton();
        Assert.Equal(("3", 3, Color.green), (Count(three), Cubes(three), Answer(three, "_button3")));
        Touch(six);
        Touch(three);
        Run(0.25f, KeyCode.E);
        Assert.True(Open(six) && Open(three));
        // From 3 lives, three different wrong buttons across both panels leave 0, so each new
        // wrong button costs one life.
        six.WrongButton2();
        six.WrongButton9();
        three.WrongButton5();
        Assert.Equal(0, Player.life);
        // With no lives left, the open question panel is hidden after a quarter second.
        Run(0.25f);
        Assert.False(Shown(six.gameObject, "Panel"));
    }

    private static Color Answer(Component computer, string button) => computer.transform.Find("Panel").Find(button).GetComponent<Image>().color;
}
