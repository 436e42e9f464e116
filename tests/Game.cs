using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays Unity's part for the tests: loads a scene with the objects that it holds, runs frames with
/// keys held, sends the player's trigger messages and reads back what a player would hear.
/// </summary>
public static class Game
{
    private static string _scene;
    private static Action _extra;

    static Game()
    {
        Engine.SetBuildList("MainMenu", "Level1", "Level2", "Level3", "Level4", "Level5");
        SceneManager.sceneLoaded += scene =>
        {
            if (scene.name == "MainMenu")
            {
                Scenes.MainMenu();
            }
            else if (scene.name == "Level1")
            {
                Scenes.Level1();
            }
            else
            {
                Scenes.Level();
            }
            if (scene.name == _scene)
            {
                _extra?.Invoke();
            }
        };
    }

    /// <summary>
    /// Loads the scene with its shared objects and the test's own, then runs its first frame.
    /// </summary>
    public static void Load(string scene, Action extra = null)
    {
        _scene = scene;
        _extra = extra;
        Time.timeScale = 1f;
        Engine.Hold();
        SceneManager.LoadScene(scene);
        Engine.Frame(0f);
    }

    public static void Run(float seconds, params KeyCode[] held)
    {
        Engine.Hold(held);
        for (float time = 0f; time < seconds; time += 0.25f)
        {
            Engine.Frame(0.25f);
        }
    }

    public static bool CameraActive => Find<CameraController>("Main Camera").active;

    public static PlayerScript Player => GameObject.Find("Player").GetComponent<PlayerScript>();

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// A trigger message from the player to the object's scripts.
    /// </summary>
    public static void Touch(Component target, string message = "OnTriggerEnter")
    {
        target.gameObject.SendMessage(message, Player.GetComponent<CharacterController>());
    }

    /// <summary>
    /// One frame with these keys held, then the player's OnTriggerStay on the target.
    /// </summary>
    public static void Stay(Component target, params KeyCode[] held)
    {
        Run(0.25f, held);
        Touch(target, "OnTriggerStay");
    }

    public static int Played(string sound, string manager = "AudioManager")
    {
        return Array.Find(GameObject.Find(manager).GetComponent<AudioManager>().sounds, s => s.name == sound).source.played.Count;
    }

    public static bool Shown(GameObject parent, string child) => parent.transform.Find(child).gameObject.activeSelf;
}
