// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A sound: its length and format; no samples are kept.</summary>
    public class AudioClip : Object
    {
        [SerializeField] private int m_Samples;
        [SerializeField] private int m_Channels;
        [SerializeField] private int m_Frequency;

        private AudioClip()
        {
        }

        /// <summary>Length in seconds.</summary>
        public float length => m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f;
        /// <summary>Length in samples (per channel).</summary>
        public int samples => m_Samples;
        public int channels => m_Channels;
        public int frequency => m_Frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Samples = lengthSamples;
            clip.m_Channels = channels;
            clip.m_Frequency = frequency;
            return clip;
        }
    }
}
