using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a scene's objects as the scene would hold them, named as the scripts look them up, with
/// their Inspector values. Scenes are not part of the code, so the example and the tests build them.
/// </summary>
public static class Scenes
{
    public static readonly string[] GameSounds =
    {
        "Main Theme", "Sci-fi Main Theme", "UI Mouse Hover", "UI Mouse Click", "Game Over", "Victory",
        "Magical Number", "Page Sound", "Right", "Wrong", "Metal Bridge", "Computer On", "Computer Off",
        "Cube Plus", "Cube Minus", "Sci-fi Pickup", "Sci-fi Projector", "Door Open", "Door Close"
    };

    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Adds a component and sets its Inspector fields, given as name and value pairs.
    /// </summary>
    public static T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new()
    {
        T component = gameObject.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            Engine.Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    /// <summary>
    /// An AudioManager with the named sounds, each a blank clip; the themes loop.
    /// </summary>
    public static AudioManager Audio(string name, params string[] sounds)
    {
        AudioManager audio = Add<AudioManager>(Make(name));
        audio.sounds = sounds.Select(s => new Sound { name = s, clip = new AudioClip(s), volume = 1f, pitch = 1f, loop = s.EndsWith("Main Theme") }).ToArray();
        return audio;
    }

    public static void MainMenu()
    {
        Audio("AudioManager", GameSounds);
        GameObject canvas = Make("Canvas");
        GameObject chooseLevel = Make("Choose Level Panel", canvas, false);
        chooseLevel.AddComponent<LevelsChoose>();
        Add<MainMenuScript>(canvas, "_mainPanel", Make("Main Panel", canvas), "_chooseLevelPanel", chooseLevel);
    }

    /// <summary>
    /// What every level holds: the player, the camera, the canvas with its pause menu, hearts and
    /// game-over panel, the sounds and the game manager.
    /// </summary>
    public static void Level()
    {
        Audio("AudioManager", GameSounds);
        GameObject player = Make("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0f, 1f, 0f);
        player.AddComponent<CharacterController>();
        player.AddComponent<PlayerScript>();
        player.AddComponent<Animator>();
        player.AddComponent<AnimatorController>();
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>();
        GameObject canvas = Make("Canvas");
        GameObject menu = Make("Pause Menu", canvas, false);
        GameObject[] buttons = new[] { "Resume", "Restart", "Choose Level", "Main Menu" }.Select(b => Make(b, canvas, false)).ToArray();
        RawImage[] hearts = Enumerable.Range(1, 3).Select(h => Make("Heart" + h, canvas).AddComponent<RawImage>()).ToArray();
        foreach (RawImage heart in hearts)
        {
            heart.gameObject.AddComponent<Animator>();
        }
        Add<UIManager>(canvas, "_menu", menu.AddComponent<Image>(), "_buttons", buttons, "_hearts", hearts,
            "_gameOverPanel", Make("Game Over Panel", canvas, false), "_chooseLevelCanvas", Make("Choose Level Canvas", canvas, false));
        canvas.AddComponent<HeartAnimatorController>();
        Make("GameManager").AddComponent<GameManager>();
    }

    public static void Level1()
    {
        Level();
        Audio("SignAudioManager", Enumerable.Range(1, 9).Select(n => n.ToString()).ToArray());
        GameObject canvasLevel = Make("CanvasLevel");
        Add<Level1UI>(canvasLevel, "_text", Make("Count Text", canvasLevel).AddComponent<Text>());
        GameObject levelManager = Make("LevelManager");
        Add<Level1Manager>(levelManager, "_canvasNextLevel", Make("Canvas Next Level", levelManager, false));
        Sign(3, new Vector3(0f, 0f, 8f));
    }

    /// <summary>
    /// A counting sign for its number, with its prompt, dark panel images, number text and 3D number.
    /// </summary>
    public static SignScript Sign(int number, Vector3 position)
    {
        GameObject sign = Make("Sign " + number);
        sign.transform.position = position;
        GameObject panel = Make("Sign Panel", sign, false);
        RawImage[] images = Enumerable.Range(1, number).Select(i => Make("Image " + i, panel).AddComponent<RawImage>()).ToArray();
        foreach (RawImage image in images)
        {
            image.color = new Color(0f, 0f, 0f, 1f);
        }
        return Add<SignScript>(sign, "_eKeyboard", Make("Mouse Prompt", sign, false).AddComponent<Image>(), "_signPanel", panel,
            "_images", images, "_time", 1.5f, "_numbers", Make("Number", panel).AddComponent<Text>(), "_signID", number,
            "_R", 255f, "_G", 200f, "_B", 0f, "_3DNumber", Make("3D Number", sign, false));
    }
}
