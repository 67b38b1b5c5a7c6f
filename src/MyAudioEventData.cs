using UnityEngine;

/// <summary>
/// One sound event: the clips it picks from, how loud it plays and through which mixer group.
/// </summary>
[CreateAssetMenu(fileName = "AudioEvent", menuName = "Audio/Audio Event")]
public class MyAudioEventData : ScriptableObject
{
    public AudioClip[] clips;

    [Range(0f, 1f)]
    public float volume = 1f;

    public AudioMixerType mixerType = AudioMixerType.Sfx;

    /// <summary>
    /// A 3D event plays at the position it is given; otherwise it plays on the listener.
    /// </summary>
    public bool is3D;

    /// <summary>
    /// A random clip of the event, or null when it has none.
    /// </summary>
    public AudioClip GetRandomClip()
    {
        if (clips == null || clips.Length == 0)
        {
            return null;
        }

        return clips[Random.Range(0, clips.Length)];
    }
}
