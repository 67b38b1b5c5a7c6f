using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An insect heard outdoors: it chirps now and then and every so often moves to another of the
/// points it was given.
/// </summary>
public class AmbientSoundInsectSpawner : MonoBehaviour
{
    public MyAudioEventData chirpSound;
    /// <summary>
    /// Seconds between chirps.
    /// </summary>
    public FloatRange chirpInterval = new FloatRange(2f, 6f);
    /// <summary>
    /// Seconds before the insect moves to another point.
    /// </summary>
    public FloatRange moveInterval = new FloatRange(20f, 40f);

    private List<Vector3> points;

    /// <summary>
    /// Gives the insect the points it may move between and starts it chirping.
    /// </summary>
    public void Setup(List<Vector3> points)
    {
        this.points = points;
        StartCoroutine(ChirpCo());
        StartCoroutine(MoveCo());
    }

    private IEnumerator ChirpCo()
    {
        while (true)
        {
            yield return new WaitForSeconds(chirpInterval.GetRandom());
            MyEventController.PlayAudioEvent(chirpSound, transform.position);
        }
    }

    private IEnumerator MoveCo()
    {
        while (true)
        {
            yield return new WaitForSeconds(moveInterval.GetRandom());
            transform.position = points.RandomElement();
        }
    }
}
