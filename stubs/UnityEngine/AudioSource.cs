// Stand-in for Unity's AudioSource: makes no sound, but remembers what it played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;
        public List<string> played = new List<string>();

        public void Play()
        {
            played.Add(clip == null ? "Null" : clip.name);
        }
    }
}
