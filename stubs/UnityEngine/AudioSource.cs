// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Plays audio clips. Nothing is heard: every clip played (PlayOneShot, PlayClipAtPoint) is
    /// added to the stand-in-only <see cref="played"/> list, in order.
    /// </summary>
    public class AudioSource : Behaviour
    {
        /// <summary>Stand-in only: every clip played, in order.</summary>
        public static readonly List<AudioClip> played = new List<AudioClip>();

        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled)
            {
                return;
            }
            played.Add(clip);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null)
            {
                return;
            }
            played.Add(clip);
        }
    }
}
