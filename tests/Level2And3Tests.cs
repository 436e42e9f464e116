/*
 * Level 2 rock and Level 3 floor-button tests. Rocks and FloorButtons build each level's objects
 * in Game.Load's extra step. The tests then touch rocks or buttons as the player, press E or the
 * mouse, run frames and assert on life, sounds, the shown parts and the win canvas.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;
using static Scenes;

public class Level2And3Tests
{
    private static GameObject LevelManager => GameObject.Find("LevelManager");

    private static void Rocks()
    {
        GameObject levelManager = Make("LevelManager");
        // All twelve rock canvases start shown, so the win can be checked to hide every one.
        Add<Level2Manager>(levelManager, "_canvasNextLevel", Make("Canvas Next Level", levelManager, false),
            "_canvasToBeClosed", Enumerable.Range(1, 12).Select(i => Make("Rock Canvas " + i, levelManager)).ToArray());
        for (int i = 1; i <= 4; i++)
        {
            GameObject rock = Make("Rock " + i);
            // Rocks 1 to 3 are right choices and rock 4 the wrong one; of each rock's parts only
            // the default sphere and the arrows start shown.
            Add<RockBaseScript>(rock, "_rockCanvas", Make("Prompt", rock, false).AddComponent<Canvas>(), "_rightOrWrong", i < 4,
                "_wrongSphere", Make("Wrong Sphere", rock, false), "_rightSphere", Make("Right Sphere", rock, false),
                "_defaultSphere", Make("Sphere", rock), "_selfArrow", Make("Arrow", rock), "_arrow1", Make("Arrow 1", rock), "_arrow2", Make("Arrow 2", rock));
        }
    }

    [Fact]
    public void ThreeRightRocksWinLevel2AndAWrongOneCostsALifeOnce()
    {
        Load("Level2", Rocks);
        RockBaseScript wrong = Find<RockBaseScript>("Rock 4");
        Touch(wrong);
        Assert.True(Shown(wrong.gameObject, "Prompt"));
        // Two presses on the wrong rock cost one life and one Wrong sound, leaving life at 2.
        Stay(wrong, KeyCode.E);
        Stay(wrong, KeyCode.E);
        Assert.Equal((true, false, 2, 1), (Shown(wrong.gameObject, "Wrong Sphere"), Shown(wrong.gameObject, "Sphere"), Player.life, Played("Wrong")));
        Level2Manager level = LevelManager.GetComponent<Level2Manager>();
        RockBaseScript right = Find<RockBaseScript>("Rock 1");
        // Rock 1 gets only OnTriggerStay, no enter, and a click chooses it as E does; the right
        // choice brings life back to 3 and hides its arrows.
        Stay(right, KeyCode.Mouse0);
        Stay(right, KeyCode.Mouse0);
        Assert.Equal((true, false, false), (Shown(right.gameObject, "Right Sphere"), Shown(right.gameObject, "Arrow"), Shown(right.gameObject, "Arrow 2")));
        Assert.Equal((3, 1, 1), (Player.life, Played("Right"), level.rightChoice));
        Stay(Find<RockBaseScript>("Rock 2"), KeyCode.E);
        Assert.False(Shown(LevelManager, "Canvas Next Level"));
        Stay(Find<RockBaseScript>("Rock 3"), KeyCode.E);
        Assert.Equal((3, 3), (level.rightChoice, Player.life));
        Assert.True(Shown(LevelManager, "Canvas Next Level"));
        Assert.DoesNotContain(Enumerable.Range(1, 12), i => Shown(LevelManager, "Rock Canvas " + i));
        Assert.Equal((false, false, true, 1), (Player.canMove, CameraActive, Cursor.visible, Played("Victory")));
        // After the win, life set to 0 and one more frame must still leave the wrong rock's prompt
        // hidden.
        Player.life = 0;
        Run(0.25f);
        Assert.False(Shown(wrong.gameObject, "Prompt"));
    }

    private static void FloorButtons()
    {
        GameObject levelManager = Make("LevelManager");
        Add<Level3Manager>(levelManager, "_canvasNextLevel", Make("Canvas Next Level", levelManager, false),
            "_bridge1", Enumerable.Range(0, 5).Select(i => Make("Bridge1 " + i, levelManager, false)).ToArray(),
            "_bridge2", Enumerable.Range(0, 5).Select(i => Make("Bridge2 " + i, levelManager, false)).ToArray(),
            "_bridge1InvisibleWall", Make("Wall 1", levelManager), "_bridge2InvisibleWall", Make("Wall 2", levelManager));
        // Each area has two buttons; the tests treat 1, 8 and 10 as the right answers of areas 1,
        // 2 and 3, and 2 and 5 as wrong ones.
        foreach ((int id, int area) in new[] { (1, 1), (2, 1), (8, 2), (5, 2), (10, 3), (4, 3) })
        {
            GameObject button = Make("Button " + id);
            // Buttons sit at x = id, 0.06 below the floor, tipped -90° about x; the tests read
            // their y to see them sink when pressed and rise after.
            button.transform.position = new Vector3(id, -0.06f, 0f);
            button.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
            Add<GroundButton>(button, "_buttonID", id, "_buttonArea", area, "_yellowNumber", Make("Yellow", button), "_secondCollorNumber", Make("Green", button, false));
        }
    }

    private static int Built(string bridge) => Enumerable.Range(0, 5).Count(i => Shown(LevelManager, bridge + " " + i));

    [Fact]
    public void FloorButtonsOneEightTenBuildTheBridgesAndWinLevel3()
    {
        Load("Level3", FloorButtons);
        // Damage first, so the right answer's return to 3 lives shows.
        Player.Damage();
        GroundButton one = Find<GroundButton>("Button 1");
        Touch(one);
        Assert.Equal((3, 1, false, true, false), (Player.life, Played("Right"), Shown(one.gameObject, "Yellow"), Shown(one.gameObject, "Green"), Shown(LevelManager, "Wall 1")));
        // Two frames build nothing; the third, 0.75 s after the press, shows the first piece with
        // one Metal Bridge sound.
        Run(0.5f);
        Assert.Equal(0, Built("Bridge1"));
        Run(0.25f);
        Assert.Equal((1, 1), (Built("Bridge1"), Played("Metal Bridge")));
        Assert.True(one.transform.position.y <= -0.25f);
        Touch(one, "OnTriggerExit");
        // Button 1 is left before button 8 is pressed, and 3 s later it is back at or above its
        // rest height.
        Touch(Find<GroundButton>("Button 8"));
        Assert.False(Shown(LevelManager, "Wall 2"));
        Run(3f);
        Assert.Equal((5, 9), (Built("Bridge1"), Played("Metal Bridge")));
        Assert.True(one.transform.position.y >= -0.06f);
        Run(0.75f);
        Assert.Equal(5, Built("Bridge2"));
        GroundButton ten = Find<GroundButton>("Button 10");
        Touch(ten);
        Assert.True(Shown(LevelManager, "Canvas Next Level"));
        Assert.Equal((false, false, true, 1), (Player.canMove, CameraActive, Cursor.visible, Played("Victory")));
        // Leaving and touching button 10 again after the win plays no second Victory.
        Touch(ten, "OnTriggerExit");
        Touch(ten);
        Assert.Equal(1, Played("Victory"));
    }

    [Fact]
    public void FloorButtonsTakeAnswersOnlyInOrderAndAWrongOneCostsALifeOnce()
    {
        Load("Level3", FloorButtons);
        Level3Manager level = LevelManager.GetComponent<Level3Manager>();
        // Buttons of areas 3 and 2 pressed before area 1 is answered change neither stage, life
        // nor sounds.
        Touch(Find<GroundButton>("Button 10"));
        Touch(Find<GroundButton>("Button 8"));
        Assert.Equal((1, 3, 0), (level.stage, Player.life, Played("Wrong")));
        GroundButton two = Find<GroundButton>("Button 2");
        Touch(two);
        // Leaving and touching the wrong button 2 again costs no second life.
        Touch(two, "OnTriggerExit");
        Touch(two);
        Assert.Equal((1, 2, 1), (level.stage, Player.life, Played("Wrong")));
        // Button 1 moves on to stage 2, where button 5 is wrong: two Wrong sounds in all, and
        // still no win.
        Touch(Find<GroundButton>("Button 1"));
        Touch(Find<GroundButton>("Button 5"));
        Assert.Equal((2, 2, 2), (level.stage, Player.life, Played("Wrong")));
        Assert.False(Shown(LevelManager, "Canvas Next Level"));
    }
}
