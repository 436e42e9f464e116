/*
 * Holds a list of named Sound entries, gives each one its own AudioSource in Awake, and lets other
 * scripts play, overlay or stop a sound by name. Start picks the background theme from the active
 * scene's name. Names must match exactly, and an unknown name is ignored.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using System;

public class NewBehaviourScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    private void Start()
    {
        if (SceneManager.GetActiveScene().name == "Level5")
        {
            Play("Sci-fi Main Theme");
        }
        else
        {
            Play("Main Theme");
        }
    }

    /// <summary>
    /// Awake runs before any Start, so every source exists by the time this Start, or another
    /// script's Start, calls Play.
    /// </summary>
    private void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    public void Play(string name)
    {
        // Array.Find returns the first entry whose name matches, so when names are duplicated only
        // the first entry is ever used.
        Sound s = Array.Find(sounds, sound => sound.name == name);

        if (s == null)
        {
            return;
        }

        s.source.Play();
    }

    /// <summary>
    /// Unlike Play, PlayOneShot layers the clip on the source without restarting what that source
    /// is already playing.
    /// </summary>
    public void PlayOneShot(string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);

        if (s == null)
        {
            return;
        }

        s.source.PlayOneShot(s.clip);
    }

    public void Stop(string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);

        if (s == null)
        {
            return;
        }

        s.source.Stop();
    }
}

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;
    [Range(0.1f, 3f)]
    public float pitch;
    
    public bool loop;
    
    [HideInInspector]
    public AudioSource source;
}
