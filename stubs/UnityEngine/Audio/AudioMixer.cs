// Stand-in for the Unity engine (UnityEngine.Audio); not part of the game.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    /// <summary>A mixer: its groups (nothing is mixed).</summary>
    public class AudioMixer : Object
    {
        private readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();

        internal AudioMixer()
        {
        }

        internal void AddGroup(string groupName)
        {
            AudioMixerGroup group = new AudioMixerGroup();
            group.name = groupName;
            groups.Add(group);
        }
    }
}
