using UnityEngine;

/// <summary>
/// Entry point for the game's sound events; hands each to the SoundController.
/// </summary>
public static class MyEventController
{
    public static void PlayAudioEvent(MyAudioEventData audioEventData, Vector3 position = default(Vector3))
    {
        if (audioEventData == null)
        {
            return;
        }

        Singleton<SoundController>.instance.PlayAudioEvent(audioEventData, position);
    }
}
