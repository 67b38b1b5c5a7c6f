using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts a few birds in its tree when asked; they chirp on arrival and fly off after a while, which
/// leaves the tree free for AmbientTreeController to fill again.
/// </summary>
public class TreeAmbientSoundBirdSpawner : MonoBehaviour
{
    /// <summary>
    /// One is picked for each bird; with none, the birds are only heard.
    /// </summary>
    public List<GameObject> birdPrefabs = new List<GameObject>();
    /// <summary>
    /// Where the birds sit, in turn; the spawner's own position when empty.
    /// </summary>
    public List<Transform> perches = new List<Transform>();
    public IntRange numBirds = new IntRange(1, 3);
    /// <summary>
    /// Seconds the birds stay before they leave.
    /// </summary>
    public FloatRange stayDuration = new FloatRange(30f, 90f);
    public MyAudioEventData birdsArriveSound;
    public MyAudioEventData birdsLeaveSound;

    private AmbientTreeController ambientTreeController;
    private List<GameObject> birds = new List<GameObject>();
    private bool hasBirds;
    private Coroutine leaveCoroutine;

    /// <summary>
    /// Hands the tree to the controller that fills it, starting it empty.
    /// </summary>
    public void Setup(AmbientTreeController ambientTreeController)
    {
        this.ambientTreeController = ambientTreeController;
        if (leaveCoroutine != null)
        {
            StopCoroutine(leaveCoroutine);
            leaveCoroutine = null;
        }
        RemoveBirds();
    }

    public bool HasBirdsInTree()
    {
        return hasBirds;
    }

    /// <summary>
    /// Puts numBirds birds in the tree for a random stayDuration; a tree that has birds keeps them.
    /// </summary>
    public void SpawnBirds()
    {
        if (hasBirds)
        {
            return;
        }

        int count = Mathf.Max(1, numBirds.GetRandom());
        if (birdPrefabs.Count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                Transform perch = perches.Count > 0 ? perches[i % perches.Count] : transform;
                GameObject bird = Instantiate(birdPrefabs.RandomElement(), perch.position, Quaternion.identity, transform);
                bird.SetActive(true);
                birds.Add(bird);
            }
        }

        hasBirds = true;
        MyEventController.PlayAudioEvent(birdsArriveSound, transform.position);
        leaveCoroutine = StartCoroutine(LeaveCo(stayDuration.GetRandom()));
    }

    private IEnumerator LeaveCo(float delay)
    {
        yield return new WaitForSeconds(delay);
        leaveCoroutine = null;
        MyEventController.PlayAudioEvent(birdsLeaveSound, transform.position);
        RemoveBirds();
    }

    private void RemoveBirds()
    {
        foreach (GameObject bird in birds)
        {
            if (bird != null)
            {
                Destroy(bird);
            }
        }
        birds.Clear();
        hasBirds = false;
    }
}
