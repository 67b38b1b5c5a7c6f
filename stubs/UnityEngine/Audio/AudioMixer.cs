// Stand-in for the Unity engine (UnityEngine.Audio); not part of the game.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    /// <summary>A mixer: its groups and the values of its exposed parameters (nothing is mixed).</summary>
    public class AudioMixer : Object
    {
        private readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        internal AudioMixer()
        {
        }

        internal void AddGroup(string groupName)
        {
            AudioMixerGroup group = new AudioMixerGroup(this);
            group.name = groupName;
            groups.Add(group);
        }

        /// <summary>The groups whose name contains <paramref name="subPath"/> (all of them for an empty path).</summary>
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            return groups.FindAll(g => string.IsNullOrEmpty(subPath) || g.name.Contains(subPath)).ToArray();
        }

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }

        public bool ClearFloat(string name)
        {
            return parameters.Remove(name);
        }
    }
}
