using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the CanvasGroup on its object in or out over time. Only one fade runs at a time; a new
/// one stops the running one and starts from the alpha it left.
/// </summary>
public class UiFadeOld : MonoBehaviour
{
    /// <summary>Seconds FadeIn takes from 0 to 1.</summary>
    public float fadeTimeIn = 0.25f;

    /// <summary>Seconds FadeOut takes from 1 to 0; callers wait this long before hiding things.</summary>
    public float fadeTimeOut = 0.25f;

    private CanvasGroup canvasGroup;
    private Coroutine fadeCoroutine;

    public CanvasGroup GetCanvasGroup()
    {
        if (canvasGroup == null)
        {
            canvasGroup = gameObject.GetOrAddComponent<CanvasGroup>();
        }
        return canvasGroup;
    }

    /// <summary>
    /// Fades to fully shown over fadeTimeIn and makes the group interactable.
    /// </summary>
    public void FadeIn()
    {
        GetCanvasGroup().interactable = true;
        Fade(GetCanvasGroup().alpha, 1f, fadeTimeIn);
    }

    /// <summary>
    /// Fades to hidden over fadeTimeOut; the group stops taking input at once.
    /// </summary>
    public void FadeOut()
    {
        GetCanvasGroup().interactable = false;
        Fade(GetCanvasGroup().alpha, 0f, fadeTimeOut);
    }

    /// <summary>
    /// Sets alpha to from, then moves it to to over duration seconds (at once when duration is 0).
    /// </summary>
    public Coroutine Fade(float from, float to, float duration)
    {
        if (fadeCoroutine != null)
        {
            StopCoroutine(fadeCoroutine);
            fadeCoroutine = null;
        }
        GetCanvasGroup().alpha = from;
        if (duration <= 0f)
        {
            GetCanvasGroup().alpha = to;
            return null;
        }
        fadeCoroutine = StartCoroutine(FadeCo(from, to, duration));
        return fadeCoroutine;
    }

    private IEnumerator FadeCo(float from, float to, float duration)
    {
        // Progress follows the clock, so the fade ends duration seconds after it started whatever
        // the frame rate.
        float startTime = Time.time;
        float t = 0f;
        while (t < 1f)
        {
            yield return null;
            t = Mathf.Clamp01((Time.time - startTime) / duration);
            GetCanvasGroup().alpha = Mathf.Lerp(from, to, t);
        }
        fadeCoroutine = null;
    }
}
