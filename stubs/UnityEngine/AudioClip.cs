// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A sound, known by name only; no samples are kept.</summary>
    public class AudioClip : Object
    {
        private AudioClip()
        {
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            return clip;
        }
    }
}
