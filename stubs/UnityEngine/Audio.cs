// Stand-in for part of the Unity engine: AudioClip and AudioSource (silent).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Plays nothing: PlayOneShot records the clip in played.</summary>
    public class AudioSource : Behaviour
    {
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }
}
