// Stand-in for the Unity engine (UnityEngine.Audio); not part of the game.
namespace UnityEngine.Audio
{
    /// <summary>A group of a mixer, which audio sources send their output to.</summary>
    public class AudioMixerGroup : Object
    {
        internal AudioMixerGroup()
        {
        }
    }
}
