using System.Collections;
using UnityEngine;

/// <summary>
/// Puts birds, heard only, in its tree when asked; they chirp on arrival and fly off after a while,
/// which leaves the tree free for AmbientTreeController to fill again.
/// </summary>
public class TreeAmbientSoundBirdSpawner : MonoBehaviour
{
    /// <summary>
    /// Seconds the birds stay before they leave.
    /// </summary>
    public FloatRange stayDuration = new FloatRange(30f, 90f);
    public MyAudioEventData birdsArriveSound;
    public MyAudioEventData birdsLeaveSound;

    /// <summary>
    /// Runs while the tree has birds.
    /// </summary>
    private Coroutine leaveCoroutine;

    /// <summary>
    /// Called by the controller that fills the tree; starts it empty.
    /// </summary>
    public void Setup(AmbientTreeController ambientTreeController)
    {
        if (leaveCoroutine != null)
        {
            StopCoroutine(leaveCoroutine);
            leaveCoroutine = null;
        }
    }

    public bool HasBirdsInTree()
    {
        return leaveCoroutine != null;
    }

    /// <summary>
    /// Puts birds in the tree for a random stayDuration; a tree that has birds keeps them.
    /// </summary>
    public void SpawnBirds()
    {
        if (HasBirdsInTree())
        {
            return;
        }

        MyEventController.PlayAudioEvent(birdsArriveSound, transform.position);
        leaveCoroutine = StartCoroutine(LeaveCo(stayDuration.GetRandom()));
    }

    private IEnumerator LeaveCo(float delay)
    {
        yield return new WaitForSeconds(delay);
        leaveCoroutine = null;
        MyEventController.PlayAudioEvent(birdsLeaveSound, transform.position);
    }
}
