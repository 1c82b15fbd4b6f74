using UnityEngine;

/// <summary>
/// Plays the game's sounds by name through the AudioSource on the same object.
/// </summary>
public class SoundPlayer : MonoBehaviour
{
    public static SoundPlayer Instance;

    public AudioClip[] clips;

    void Awake()
    {
        Instance = this;
    }

    public void Play(string name, float volume = 1f)
    {
        foreach (AudioClip clip in clips)
        {
            if (clip.name == name)
            {
                GetComponent<AudioSource>().PlayOneShot(clip, volume);
                return;
            }
        }
        Debug.LogError("SoundPlayer has no sound " + name);
    }
}
