using UnityEngine;

/// <summary>
/// Plays sound events and holds the mixer volumes taken from the local settings.
/// </summary>
public class SoundController : Singleton<SoundController>
{
    /// <summary>
    /// Linear volumes (0 to 1) of the sound-effect and music groups.
    /// </summary>
    public float sfxVolume = 1f;
    public float musicVolume = 1f;

    private AudioSource audioSource;

    private void Start()
    {
        SetMixerVolumesFromSettings();
    }

    /// <summary>
    /// A switched-off group is silent; otherwise it takes its slider volume.
    /// </summary>
    public void SetMixerVolumesFromSettings()
    {
        LocalSettingsData localSettingsData = Singleton<LocalSettings>.instance.localSettingsData;

        sfxVolume = localSettingsData.soundOn ? Mathf.Clamp01(localSettingsData.soundVolume) : 0f;
        musicVolume = localSettingsData.musicOn ? Mathf.Clamp01(localSettingsData.musicVolume) : 0f;
    }

    /// <summary>
    /// The linear volume of the group a mixer type belongs to.
    /// </summary>
    public float GetMixerVolume(AudioMixerType mixerType)
    {
        if ((mixerType & (AudioMixerType.Music | AudioMixerType.MasterMusic)) != 0)
        {
            return musicVolume;
        }

        return sfxVolume;
    }

    /// <summary>
    /// Plays one clip of the event, scaled by its group's volume: a 3D event at the position,
    /// any other on this controller's source.
    /// </summary>
    public void PlayAudioEvent(MyAudioEventData audioEventData, Vector3 position)
    {
        AudioClip clip = audioEventData.GetRandomClip();
        if (clip == null)
        {
            return;
        }

        float volume = audioEventData.volume * GetMixerVolume(audioEventData.mixerType);

        if (audioEventData.is3D)
        {
            AudioSource.PlayClipAtPoint(clip, position, volume);
        }
        else
        {
            GetAudioSource().PlayOneShot(clip, volume);
        }
    }

    private AudioSource GetAudioSource()
    {
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
            if (audioSource == null)
            {
                audioSource = gameObject.AddComponent<AudioSource>();
            }
        }

        return audioSource;
    }
}
