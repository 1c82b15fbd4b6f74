// Stand-in for the Unity engine's AudioSource: playing prints the clip's name.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;

        public void Play() { Console.WriteLine("[sound] " + (clip ? clip.name : name)); }

        public void PlayOneShot(AudioClip shot, float volumeScale) { Console.WriteLine("[sound] " + shot.name); }
    }
}
