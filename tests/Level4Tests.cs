/*
 * Level 4 tests of the key, projector and door chain. Projector builds the world keys, the item
 * canvas and a projector whose canvas holds a slot and a draggable copy for each key. It also adds
 * drop zones, the door manager and three wall lights, and Doors adds three doors on top. The tests
 * pick keys up by touch, open the projector with clicks, drag keys onto zones through Drag, and
 * check the door array, the lights and the doors' leaves.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game;
using static Scenes;

public class Level4Tests
{
    /// <summary>
    /// The keys, the inventory, the door manager, the wall lights and a projector that needs
    /// projectorId keys, with a slot for each key and a drop zone for each of the given keys.
    /// </summary>
    private static void Projector(int projectorId, params int[] zones)
    {
        Make("KeysManager").AddComponent<KeyManagers>();
        Add<OpenDoorManager>(Make("Door Manager"), "door", new int[3]);
        foreach (string wall in new[] { "Light Wall", "Light Wall 2", "Light Wall 3" })
        {
            GameObject light = Make(wall);
            // Material 1 of each wall carries the emission colour the tests read; the Lamp child
            // holds the Light that GetComponentInChildren finds.
            light.AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
            Make("Lamp", light).AddComponent<Light>();
            light.AddComponent<GreenLight>();
        }
        GameObject projector = Make("projector");
        GameObject canvas = Make("Projector Canvas", projector, false);
        GameObject[] slots = { Make("Cube Slot", canvas, false), Make("Sphere Slot", canvas, false), Make("Pyramid Slot", canvas, false) };
        GameObject[] keys = new[] { "Cube", "Sphere", "Pyramid" }.Select((k, i) => Make(k, slots[i], false)).ToArray();
        for (int i = 0; i < 3; i++)
        {
            keys[i].AddComponent<CanvasGroup>();
            // Key ids follow the slot order, Cube 1, Sphere 2, Pyramid 3; the tests expect a zone
            // to keep only the key whose id equals its slotKey.
            keys[i].AddComponent<Draggable>().keyId = i + 1;
        }
        GameObject items = Make("Item Canvas");
        Add<ItemCanvasManager>(items, "_cubeImage", Make("Cube Item", items, false).AddComponent<RawImage>(), "_slot1", slots[0],
            "_sphereImage", Make("Sphere Item", items, false).AddComponent<Image>(), "_slot2", slots[1],
            "_pyramidImage", Make("Pyramid Item", items, false).AddComponent<Image>(), "_slot3", slots[2]);
        Add<ProjectorScript>(projector, "_whiteMouseCanvas", Make("Prompt", projector, false), "_projectorCanvas", canvas,
            "_cubeImage", keys[0], "_sphereImage", keys[1], "_pyramidImage", keys[2], "_arrowImage", Make("Arrow", canvas, false).AddComponent<Image>());
        foreach (int key in zones)
        {
            GameObject zone = Make("Zone " + key, canvas);
            zone.AddComponent<Image>();
            // Each zone sits on the projector canvas and belongs to projector projectorId.
            Add<DropZone>(zone, "slotKey", key, "_projectorID", projectorId);
        }
        foreach ((string name, string tag, int slot) in new[] { ("Cube Key", "CubeKey", 0), ("Sphere Key", "Sphere Key", 1), ("Pyramid Key", "PyramidKey", 2) })
        {
            GameObject key = Make(name);
            key.tag = tag;
            Add<KeyObject>(key, "_slotKey", slots[slot]);
        }
    }

    /// <summary>
    /// Finds a key only while it sits in its slot; a dropped key moves to its zone, so tests keep
    /// the reference.
    /// </summary>
    private static Draggable Key(string name) => GameObject.Find("projector").transform.Find("Projector Canvas").Find(name + " Slot").Find(name).GetComponent<Draggable>();

    private static DropZone Zone(int key) => GameObject.Find("Zone " + key).GetComponent<DropZone>();

    /// <summary>
    /// Drags the key, which follows the pointer above its slot, and drops it on the zone.
    /// </summary>
    private static void Drag(Draggable key, DropZone zone)
    {
        // While dragged, the key must sit at the pointer, stop blocking raycasts and hang from the
        // projector canvas.
        PointerEventData pointer = new PointerEventData { pointerDrag = key.gameObject, position = new Vector2(5f, 7f) };
        key.OnBeginDrag(pointer);
        key.OnDrag(pointer);
        Assert.Equal((new Vector3(5f, 7f, 0f), false), (key.transform.position, key.GetComponent<CanvasGroup>().blocksRaycasts));
        Assert.Equal("Projector Canvas", key.transform.parent.gameObject.name);
        // The zone gets the drop before the key's end drag, the order Unity's input module uses on
        // release.
        zone.OnDrop(pointer);
        key.OnEndDrag(pointer);
    }

    [Fact]
    public void AKeyCarriedToItsProjectorSlotPowersTheDoor()
    {
        Load("Level4", () => Projector(1, 1));
        Touch(Find<KeyObject>("Cube Key"));
        Assert.Null(GameObject.Find("Cube Key"));
        Assert.True(Find<KeyManagers>("KeysManager").cubeImage);
        Assert.True(Shown(GameObject.Find("Item Canvas"), "Cube Item"));
        Assert.Equal(1, Played("Sci-fi Pickup"));
        ProjectorScript projector = Find<ProjectorScript>("projector");
        Touch(projector);
        Assert.True(Shown(projector.gameObject, "Prompt"));
        // Two clicks with a free frame between leave the canvas open with one projector sound;
        // only the picked-up cube's copy is shown.
        Run(0.25f, KeyCode.Mouse0);
        Run(0.25f);
        Run(0.25f, KeyCode.Mouse0);
        GameObject canvas = projector.transform.Find("Projector Canvas").gameObject;
        Assert.Equal((true, true, true, false), (canvas.activeSelf, Shown(canvas, "Arrow"), Key("Cube").gameObject.activeSelf, Key("Sphere").gameObject.activeSelf));
        Assert.Equal((false, false, true, 1), (Player.canMove, CameraActive, Cursor.visible, Played("Sci-fi Projector")));
        Draggable cube = Key("Cube");
        Drag(cube, Zone(1));
        // An accepted key stays in the zone, blocks raycasts again, tints the zone translucent
        // green and powers door 1, lighting the first wall green.
        Assert.Equal((Zone(1).transform, true), (cube.transform.parent, cube.GetComponent<CanvasGroup>().blocksRaycasts));
        Assert.Equal((new Color(0f, 1f, 0f, 0.4f), 1), (Zone(1).GetComponent<Image>().color, Played("Right")));
        Assert.Equal(new[] { 1, 0, 0 }, Find<OpenDoorManager>("Door Manager").door);
        Assert.Equal((Color.green, Color.green), (Find<Renderer>("Light Wall").materials[1].GetColor("_EmissionColor"), GameObject.Find("Light Wall").GetComponentInChildren<Light>().color));
        Assert.False(Shown(canvas, "Cube Slot"));
        Find<GreenLight>("Light Wall").SetRed();
        Assert.Equal((Color.red, Color.red), (Find<Renderer>("Light Wall").materials[1].GetColor("_EmissionColor"), GameObject.Find("Light Wall").GetComponentInChildren<Light>().color));
        // Escape closes the canvas and gives back movement, the camera and a hidden cursor.
        Run(0.25f, KeyCode.Escape);
        Assert.Equal((false, true, true, false), (canvas.activeSelf, Player.canMove, CameraActive, Cursor.visible));
    }

    [Fact]
    public void ProjectorTwoNeedsTwoRightKeysAndAKeyOnTheWrongSlotGoesBack()
    {
        // Zones for keys 1 and 2 on projector 2, which the test expects to power door 2 and the
        // second wall.
        Load("Level4", () => Projector(2, 1, 2));
        Touch(Find<KeyObject>("Cube Key"));
        Touch(Find<KeyObject>("Sphere Key"));
        ProjectorScript projector = Find<ProjectorScript>("projector");
        Touch(projector);
        Run(0.5f, KeyCode.Mouse0);
        Draggable sphere = Key("Sphere");
        // The sphere, id 2, dropped on zone 1 returns to its own slot.
        Drag(sphere, Zone(1));
        Assert.Equal("Sphere Slot", sphere.transform.parent.gameObject.name);
        Draggable cube = Key("Cube");
        // The cube fits zone 1, yet the door stays off, even after a second drop, until the sphere
        // sits in zone 2 as well.
        Drag(cube, Zone(1));
        Drag(cube, Zone(1));
        Assert.Equal(new[] { 0, 0, 0 }, Find<OpenDoorManager>("Door Manager").door);
        Drag(sphere, Zone(2));
        Assert.Equal(new[] { 0, 1, 0 }, Find<OpenDoorManager>("Door Manager").door);
        Assert.Equal((Color.white, Color.green), (GameObject.Find("Light Wall").GetComponentInChildren<Light>().color, GameObject.Find("Light Wall 2").GetComponentInChildren<Light>().color));
        Assert.Equal(0, Find<KeyManagers>("KeysManager").keyCount);
        Touch(projector, "OnTriggerExit");
        Assert.Equal((false, false, true, true), (Shown(projector.gameObject, "Projector Canvas"), Shown(projector.gameObject, "Prompt"), Player.canMove, CameraActive));
    }

    private static void Doors()
    {
        Projector(1, 1);
        for (int id = 1; id <= 3; id++)
        {
            GameObject door = Make("Door " + id);
            Add<DoorScript>(door, "_doorR", Make("Right Leaf", door), "_doorL", Make("Left Leaf", door), "_doorId", id);
            // Doors are raised to y = 1 after their leaves are parented, so the leaves, kept
            // relative to the door, rise with it.
            door.transform.position = Vector3.up;
        }
    }

    private static Vector3 Leaf(int door, string leaf) => GameObject.Find("Door " + door).transform.Find(leaf + " Leaf").position;

    [Fact]
    public void PoweredDoorsOpenWhileThePlayerIsInsideDoorThreeVerticallyAndUnpoweredOnesStayShut()
    {
        Load("Level4", Doors);
        Find<OpenDoorManager>("Door Manager").door = new[] { 1, 0, 1 };
        for (int id = 1; id <= 3; id++)
        {
            Touch(Find<DoorScript>("Door " + id));
        }
        // After 1.5 s door 1's leaves slide apart along x, door 3's apart along y, and unpowered
        // door 2 stays shut; each powered door plays one open sound.
        Run(1.5f);
        Assert.True(Leaf(1, "Right").x <= -1.36f && Leaf(1, "Left").x >= 1.36f);
        Assert.Equal((0f, 0f, 0f, 1f), (Leaf(2, "Right").x, Leaf(2, "Left").x, Leaf(3, "Right").x, Leaf(1, "Left").y));
        Assert.True(Leaf(3, "Right").y > 2f && Leaf(3, "Left").y <= -1f);
        Assert.Equal(2, Played("Door Open"));
        Touch(Find<DoorScript>("Door 2"), "OnTriggerExit");
        Touch(Find<DoorScript>("Door 1"), "OnTriggerExit");
        // A second after leaving, door 1 has slid back near its middle with one close sound; door
        // 2, never opened, adds none.
        Run(1f);
        Assert.InRange(Leaf(1, "Right").x, 0f, 0.5f);
        Assert.Equal((2, 1), (Played("Door Open"), Played("Door Close")));
    }

    [Fact]
    public void ReachingTheLevel4GoalFreezesThePlayerAndShowsTheNextLevelCanvas()
    {
        Load("Level4", () =>
        {
            GameObject goal = Make("LevelManager");
            Add<Level4Manager>(goal, "_canvasNextLevel", Make("Canvas Next Level", goal, false));
        });
        // The goal reacts to the player's trigger enter on the LevelManager object itself.
        Touch(Find<Level4Manager>("LevelManager"));
        Assert.True(Shown(GameObject.Find("LevelManager"), "Canvas Next Level"));
        Assert.Equal((false, false, true, 1), (Player.canMove, CameraActive, Cursor.visible, Played("Victory")));
    }
}
