/*
 * Plays each configured splash image in order, with its audio, a fade-in, a hold and a fade-out.
 * It then fades the black overlay's canvas group from 1 to 0, invokes OnComplete and destroys its
 * own GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SplashScreenContainer
{
    public Sprite sprite;
    public MyAudioEventData audio;
    public float fadeInDuration;
    public float remainDuration;
    public float fadeOutDuration;
}

public class SplashScreenController : MonoBehaviour
{
    public void Show()
    {
        this.gameObject.SetActive(true);
        // The coroutine belongs to this object, so the Destroy at its end also ends the coroutine.
        this.StartCoroutine(this.ShowCo());
    }

    private IEnumerator ShowCo()
    {
        foreach (var container in splashScreens)
        {
            // Starts each image fully transparent so nothing from the previous sprite shows before
            // its fade-in.
            this.splashImage.color = new Color(1f, 1f, 1f, 0f);

            this.splashImage.sprite = container.sprite;

            MyEventController.PlayAudioEvent(container.audio);

            float elapsedTime = 0f;
            // Elapsed time advances by fixedDeltaTime per fixed step, so a 1 s fade at 0.02 s
            // takes 50 steps. A duration of 0 skips the loop entirely.
            while (elapsedTime < container.fadeInDuration)
            {
                this.splashImage.color = new Color(this.splashImage.color.r, this.splashImage.color.g, this.splashImage.color.b, Mathf.Lerp(0f, 1f, elapsedTime / container.fadeInDuration));
                elapsedTime += Time.fixedDeltaTime;
                yield return new WaitForFixedUpdate();
            }
            // Forces full opacity, because the loop exits before the interpolation factor reaches
            // 1.
            this.splashImage.color = Color.white;

            yield return new WaitForSeconds(container.remainDuration);

            elapsedTime = 0f;
            while (elapsedTime < container.fadeOutDuration)
            {
                this.splashImage.color = new Color(this.splashImage.color.r, this.splashImage.color.g, this.splashImage.color.b, Mathf.Lerp(1f, 0f, elapsedTime / container.fadeOutDuration));
                elapsedTime += Time.fixedDeltaTime;
                yield return new WaitForFixedUpdate();
            }
            this.splashImage.color = new Color(1f, 1f, 1f, 0f);

            yield return new WaitForFixedUpdate();
        }

        this.blackImageCanvasGroup.Fade(1f, 0f, this.blackImageFadeDuration);
        // Waits the same duration as the overlay fade, so OnComplete fires only after the overlay
        // has finished fading.
        yield return new WaitForSeconds(this.blackImageFadeDuration);

        this.OnComplete.Invoke();
        Destroy(this.gameObject);
    }

    public Image splashImage;

    public CanvasGroup blackImageCanvasGroup;

    public float blackImageFadeDuration;

    public List<SplashScreenContainer> splashScreens;

    /// <summary>
    /// Starts as an empty delegate, so Invoke works with no subscribers.
    /// </summary>
    public OnCompleteEvent OnComplete = () => { };

    public delegate void OnCompleteEvent();
}
