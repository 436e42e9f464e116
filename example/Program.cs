// The start: plays Unity's part for one short run. It loads the main menu, clicks Play, walks the
// player to a counting sign in Level 1, holds the mouse button there until the count has run, lets
// go, and prints what a player would see and hear.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

const float FrameLength = 0.1f;
const float Reach = 2f;
Dictionary<AudioSource, int> heard = new Dictionary<AudioSource, int>();

Engine.SetBuildList("MainMenu", "Level1", "Level2", "Level3", "Level4", "Level5");
SceneManager.sceneLoaded += scene =>
{
    Console.WriteLine("Scene: " + scene.name);
    if (scene.name == "MainMenu")
    {
        Scenes.MainMenu();
    }
    else
    {
        Scenes.Level1();
    }
};
SceneManager.LoadScene("MainMenu");
Frame();

Console.WriteLine("The player points at Play and clicks it");
MainMenuScript menu = GameObject.Find("Canvas").GetComponent<MainMenuScript>();
menu.PlayHoverMouseSound();
menu.PlayOnClick();
Report();
menu.Play();
Frame();

Transform player = GameObject.Find("Player").transform;
GameObject sign = GameObject.Find("Sign 3");
Text counter = GameObject.Find("CanvasLevel").GetComponentInChildren<Text>();
bool inside = false;
Console.WriteLine("W held: the player walks to the sign");
Engine.Hold(KeyCode.W);
for (int frame = 1; !inside; frame++)
{
    Frame();
    Touch();
    if (frame % 5 == 0 || inside)
    {
        Console.WriteLine("  player at " + player.position);
    }
}

Console.WriteLine("W let go, the mouse button held at the sign");
Engine.Hold(KeyCode.Mouse0);
Text number = sign.transform.Find("Sign Panel").Find("Number").GetComponent<Text>();
string shown = "";
float afterLast = 0f;
while (afterLast < 1.5f)
{
    Frame();
    Touch();
    if (number.text != shown)
    {
        shown = number.text;
        Console.WriteLine("  the sign shows " + shown);
    }
    afterLast += shown == "3" ? FrameLength : 0f;
}

Console.WriteLine("The mouse button let go");
Engine.Hold();
Frame();
Touch();
Frame();
Console.WriteLine("  the sign panel is " + (sign.transform.Find("Sign Panel").gameObject.activeSelf ? "open" : "closed")
    + ", the 3D number " + (sign.transform.Find("3D Number").gameObject.activeSelf ? "shows" : "is hidden"));
Console.WriteLine("  counter: " + counter.text);
Console.WriteLine("  active scene: " + SceneManager.GetActiveScene().name + ", player at " + player.position);

// One frame, then the sounds that it played.
void Frame()
{
    Engine.Frame(FrameLength);
    Report();
}

void Report()
{
    foreach (string name in new[] { "AudioManager", "SignAudioManager" })
    {
        GameObject audio = GameObject.Find(name);
        foreach (Sound sound in audio == null ? new Sound[0] : audio.GetComponent<AudioManager>().sounds)
        {
            heard.TryGetValue(sound.source, out int count);
            for (int i = count; i < sound.source.played.Count; i++)
            {
                Console.WriteLine("  sound: " + sound.source.played[i].name);
            }
            heard[sound.source] = sound.source.played.Count;
        }
    }
}

// The sign's trigger volume, which is the engine's physics: enter, stay each frame, exit.
void Touch()
{
    Vector3 offset = player.position - sign.transform.position;
    bool now = new Vector3(offset.x, 0f, offset.z).magnitude < Reach;
    string message = now ? (inside ? "OnTriggerStay" : "OnTriggerEnter") : (inside ? "OnTriggerExit" : null);
    inside = now;
    if (message != null)
    {
        sign.SendMessage(message, player.GetComponent<CharacterController>());
    }
}
