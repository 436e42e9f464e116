/*
 * Builds small scenery objects in level load callbacks and checks their behaviour over simulated
 * time: the Level5 ending fade, a moving platform, trigger areas, bobbing, spinning and sliding
 * objects, a portal, and the fruit and sign counters. Objects are wired to their fields by name
 * with Add. Touch and OnTriggerExit stand for the player entering and leaving a trigger, while Run
 * and Engine.Frame advance time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;
using static Scenes;

public class SceneryTests
{
    /// <summary>
    /// This is opaque black, the colour every fruit image starts with, so a lit image shows up as
    /// white.
    /// </summary>
    private static readonly Color Dark = new Color(0f, 0f, 0f, 1f);

    [Fact]
    public void Level5EndingFadesInOverFourSecondsThenAClickReturnsToTheMainMenu()
    {
        Load("Level5", () =>
        {
            Make("Ending Panel").AddComponent<Image>();
            Make("Ending Text").AddComponent<Text>();
            Make("Ending White Mouse Image").AddComponent<Image>();
            GameObject end = Make("End");
            Add<Level5Manager>(end, "_endGameCanvas", Make("End Canvas", end, false));
        });
        Level5Manager end = Find<Level5Manager>("End");
        Touch(end);
        Assert.True(Shown(end.gameObject, "End Canvas"));
        // 99 frames of 0.04 s add up to 3.96 s, just under four, and the scene must stay Level5
        // the whole time. After that, every ending colour's alpha is 1 to two decimal places.
        for (int frame = 0; frame < 99; frame++)
        {
            Engine.Frame(0.04f);
            Assert.Equal("Level5", SceneManager.GetActiveScene().name);
        }
        Color[] ending = { Find<Image>("Ending Panel").color, Find<Text>("Ending Text").color, Find<Image>("Ending White Mouse Image").color };
        Assert.Equal((0f, 1f, 1f), (ending[0].r, ending[1].g, ending[2].b));
        Assert.All(ending, color => Assert.Equal(1f, color.a, 2));
        // A left click after the fade loads MainMenu.
        Run(0.25f, KeyCode.Mouse0);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MovingPlatformCarriesThePlayerTenUnitsForwardAndLeavesThemOnStepOff()
    {
        Load("Level2", () =>
        {
            GameObject platform = Make("Platform");
            platform.transform.position = new Vector3(0f, 0f, 3f);
            Add<MovingPlataformScript>(platform, "_player", GameObject.Find("Player"));
        });
        Transform platform = GameObject.Find("Platform").transform;
        // Touching the platform makes the player its child.
        Touch(platform);
        Assert.Same(platform, Player.transform.parent);
        // After five seconds the platform has moved 10 to 10.7 units from z = 3. The player, which
        // started 3 units behind it at z = 0, keeps that gap.
        Run(5f);
        Assert.InRange(platform.position.z, 13f, 13.7f);
        Assert.Equal(platform.position.z - 3f, Player.transform.position.z, 3);
        // Leaving the platform clears the parent, and the player then stays put for another
        // second.
        Touch(platform, "OnTriggerExit");
        Assert.Null(Player.transform.parent);
        float left = platform.position.z - 3f;
        Run(1f);
        Assert.Equal(left, Player.transform.position.z, 3);
    }

    [Fact]
    public void AreasShowTheirTextAndShowOrHideObjectsAsThePlayerComesAndGoes()
    {
        Load("Level2", () =>
        {
            GameObject area = Make("Area");
            Add<AreaTextScript>(area, "_canvas", Make("Area Text", area, false).AddComponent<Canvas>());
            GameObject hint = Make("Hint");
            Add<ActivateObject>(hint, "_object", Make("Sign", hint, false));
            GameObject wall = Make("Wall");
            Add<DeactivateObject>(wall, "_object", Make("Bricks", wall));
        });
        AreaTextScript area = Find<AreaTextScript>("Area");
        Touch(area);
        Assert.True(Shown(area.gameObject, "Area Text"));
        Touch(area, "OnTriggerExit");
        Assert.False(Shown(area.gameObject, "Area Text"));
        // On re-entering the area the text shows again, but once life is 0 it is hidden after a
        // frame.
        Touch(area);
        Player.life = 0;
        Run(0.25f);
        Assert.False(Shown(area.gameObject, "Area Text"));
        GameObject hint = GameObject.Find("Hint");
        GameObject wall = GameObject.Find("Wall");
        Touch(hint.transform);
        Touch(wall.transform);
        // Entering the wall's trigger hides Bricks. Leaving reverses both objects: Sign is hidden
        // and Bricks is shown, and re-entering the hint shows Sign again.
        Assert.False(Shown(wall, "Bricks"));
        Touch(hint.transform, "OnTriggerExit");
        Touch(wall.transform, "OnTriggerExit");
        Assert.Equal((false, true), (Shown(hint, "Sign"), Shown(wall, "Bricks")));
        Touch(hint.transform);
        Assert.True(Shown(hint, "Sign"));
    }

    [Fact]
    public void SceneryBobsTurnsSlidesAndSwapsPortals()
    {
        Load("Level4", () =>
        {
            GameObject bob = Make("Bob");
            bob.transform.position = new Vector3(0f, 1f, 0f);
            bob.AddComponent<FloatObject>();
            Make("Spinner").AddComponent<ObjectRotate>();
            for (int id = 1; id <= 3; id++)
            {
                Add<Fruit>(Make("Fruit " + id), "_speedFactor", 0.5f, "_fruitID", id);
            }
            GameObject arrow = Make("Arrow");
            arrow.transform.position = new Vector3(0f, 5f, 0f);
            GameObject drop = Make("Drop Area");
            drop.transform.position = new Vector3(300f, 0f, 0f);
            Add<ArrowMove>(arrow, "_dropArea", drop, "_itemSlot", Make("Item Slot"));
            GameObject portal = Make("Portal");
            Add<PortalScript>(portal, "_portals", new[] { Make("Closed", portal), Make("Open", portal, false) }, "_particle", Make("Particles", portal, false));
        });
        // Over 20 quarter-second runs (5 s), low and high track the lowest and highest y of Bob.
        // Clamp(y, -9, low) equals min(y, low) here, and Clamp(y, high, 9) equals max(y, high).
        float low = 1f;
        float high = 1f;
        for (int frame = 0; frame < 20; frame++)
        {
            Run(0.25f);
            low = Mathf.Clamp(Find<Transform>("Bob").position.y, -9f, low);
            high = Mathf.Clamp(Find<Transform>("Bob").position.y, high, 9f);
        }
        Assert.InRange(low, 0.6f, 0.75f);
        Assert.InRange(high, 1.25f, 1.4f);
        // Over those 5 s, Spinner reaches a yaw of 150. Fruit 1 turns about z, Fruit 2 about y,
        // and Fruit 3, with id 3, does not turn.
        Assert.Equal(150f, Find<Transform>("Spinner").eulerAngles.y, 1);
        Assert.Equal(250f, Find<Transform>("Fruit 1").eulerAngles.z, 1);
        Assert.Equal(250f, Find<Transform>("Fruit 2").eulerAngles.y, 1);
        Assert.Equal(Quaternion.identity, Find<Transform>("Fruit 3").rotation);
        Assert.Equal(new Vector3(42f, 5f, 0f), Find<Transform>("Arrow").position);
        // After a further 19.5 s the arrow is at x = 198, short of the drop area at 300. A quarter
        // second later it is back at its start, (0, 5, 0).
        Run(19.5f);
        Assert.Equal(new Vector3(198f, 5f, 0f), Find<Transform>("Arrow").position);
        Run(0.25f);
        Assert.Equal(new Vector3(0f, 5f, 0f), Find<Transform>("Arrow").position);
        GameObject portal = GameObject.Find("Portal");
        // ActivePortal hides the closed portal and shows the open one and the particles.
        portal.GetComponent<PortalScript>().ActivePortal();
        Assert.Equal((false, true, true), (Shown(portal, "Closed"), Shown(portal, "Open"), Shown(portal, "Particles")));
    }

    [Fact]
    public void FruitCountersLightTheirImagesAndShowTheCountAndLevel1RefreshesItsCounter()
    {
        Load("Level1", () =>
        {
            GameObject level2 = Make("Level2UI");
            Add<Level2UI>(level2, "_fruitsImages", Fruits(level2, 2), "_text", Make("Text", level2).AddComponent<Text>());
            GameObject level3 = Make("Level3UI");
            Add<Level3UI>(level3, "_fruitsImages", Fruits(level3, 3), "_text", Make("Text", level3).AddComponent<Text>());
        });
        // ColorOn(2) lights index 1 and ColorOn(1) lights index 0, so the argument counts from
        // one.
        Find<Level2UI>("Level2UI").ColorOn(2);
        Find<Level3UI>("Level3UI").ColorOn(1);
        Assert.Equal((Dark, Color.white), (Fruit("Level2UI", 0), Fruit("Level2UI", 1)));
        Assert.Equal((Color.white, Dark), (Fruit("Level3UI", 0), Fruit("Level3UI", 1)));
        Find<GameManager>("GameManager").fruitsGet = 1;
        Find<Level2UI>("Level2UI").UpdateTextCount();
        Find<Level3UI>("Level3UI").UpdateTextCount();
        Assert.Equal(("1/2", "1/3"), (Counter("Level2UI"), Counter("Level3UI")));
        // With 4 signs read, LevelsManagers(1) writes 4/9 to the text under CanvasLevel.
        Find<Level1Manager>("LevelManager").signsRead = 4;
        Find<GameManager>("GameManager").LevelsManagers(1);
        Assert.Equal("4/9", Counter("CanvasLevel"));
    }

    /// <summary>
    /// Makes count dark RawImages named Fruit 0 onward under the canvas, for a fruit UI to light.
    /// </summary>
    private static RawImage[] Fruits(GameObject canvas, int count)
    {
        RawImage[] fruits = new RawImage[count];
        for (int i = 0; i < count; i++)
        {
            fruits[i] = Make("Fruit " + i, canvas).AddComponent<RawImage>();
            fruits[i].color = Dark;
        }
        return fruits;
    }

    private static string Counter(string canvas) => GameObject.Find(canvas).GetComponentInChildren<Text>().text;

    private static Color Fruit(string canvas, int i) => GameObject.Find(canvas).transform.Find("Fruit " + i).GetComponent<RawImage>().color;
}
