// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    /// <summary>
    /// Plays audio clips. Nothing is heard: every clip played (Play, PlayOneShot, PlayClipAtPoint)
    /// is added to the stand-in-only <see cref="played"/> list, in order. A source playing a clip
    /// reads as playing until Stop, or until the clip's length has passed when it does not loop.
    /// </summary>
    public class AudioSource : Behaviour
    {
        /// <summary>Stand-in only: every clip played, in order.</summary>
        public static readonly List<AudioClip> played = new List<AudioClip>();

        [SerializeField]
        private AudioClip m_Clip;
        [SerializeField]
        private float m_Volume = 1f;
        [SerializeField]
        private float m_Pitch = 1f;
        [SerializeField]
        private bool m_Loop;
        [SerializeField]
        private bool m_Mute;
        [SerializeField]
        private bool m_PlayOnAwake = true;
        [SerializeField]
        private float m_SpatialBlend;
        [SerializeField]
        private AudioMixerGroup m_OutputAudioMixerGroup;

        private bool m_Playing;
        private float m_StartTime;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        /// <summary>0..1; values outside are clamped.</summary>
        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool mute
        {
            get { return m_Mute; }
            set { m_Mute = value; }
        }

        public bool playOnAwake
        {
            get { return m_PlayOnAwake; }
            set { m_PlayOnAwake = value; }
        }

        /// <summary>0 is 2D, 1 fully 3D.</summary>
        public float spatialBlend
        {
            get { return m_SpatialBlend; }
            set { m_SpatialBlend = Mathf.Clamp01(value); }
        }

        public AudioMixerGroup outputAudioMixerGroup
        {
            get { return m_OutputAudioMixerGroup; }
            set { m_OutputAudioMixerGroup = value; }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Clip == null)
                {
                    return false;
                }
                if (!m_Loop && m_Clip.length > 0f && Time.time - m_StartTime >= m_Clip.length / Mathf.Max(Mathf.Abs(m_Pitch), 0.0001f))
                {
                    m_Playing = false;
                }
                return m_Playing;
            }
        }

        /// <summary>Plays <see cref="clip"/> from the start (nothing without a clip or while disabled).</summary>
        public void Play()
        {
            if (m_Clip == null || !isActiveAndEnabled)
            {
                return;
            }
            m_Playing = true;
            m_StartTime = Time.time;
            played.Add(m_Clip);
        }

        public void Stop()
        {
            m_Playing = false;
        }

        /// <summary>Plays a clip once over whatever this source plays, without changing <see cref="clip"/>.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled)
            {
                return;
            }
            played.Add(clip);
        }

        /// <summary>Plays a clip once at a point in the world, from a temporary source.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            PlayClipAtPoint(clip, position, 1f);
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
