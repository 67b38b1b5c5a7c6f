using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The UiImageElement is a UI-system element that contains an image component. This allows
/// you to find image elements and change their textures that they display on the UI.
/// </summary>
public class UIImageElement : UIElement
{
    /// <summary>
    /// Our image component on this component.
    /// </summary>
    public Image image { get; private set; }

    private Coroutine ColorFadeCoroutine = null;

    public override void SetColor(Color color)
    {
        image.color = color;
    }

    /// <summary>
    /// Set the sprite for this image component.
    /// </summary>
    /// <param name="sprite"></param>
    public void SetImage(Sprite sprite)
    {
        image.sprite = sprite;
    }

    public void FadeToColor(Color color, float duration, bool ignoreTimeScale = true)
    {
        // Only one fade runs at a time; a new call stops the old one so two fades never fight over
        // the colour.
        if (ColorFadeCoroutine != null)
        {
            Singleton<UIController>.instance.StopCoroutine(ColorFadeCoroutine);
        }
        // The coroutine runs on the UIController, so it survives this element being disabled.
        ColorFadeCoroutine = Singleton<UIController>.instance.StartCoroutine(FadeToColorCo(color, duration, ignoreTimeScale));
    }

    public IEnumerator FadeToColorCo(Color color, float duration, bool ignoreTimeScale)
    {
        // The loop ends only on an exact colour match or when the image is gone.
        while (image != null && image.color != color)
        {
            // Lerping from the current colour each step eases in and never quite lands, so
            // duration sets the pace rather than a fixed end time.
            // With ignoreTimeScale the steps follow frames on unscaled time, so the fade also runs
            // while the game is paused; otherwise they follow fixed updates.
            image.color = Color.Lerp(image.color, color, (ignoreTimeScale ? Time.unscaledDeltaTime : Time.fixedDeltaTime) / duration);
            yield return ignoreTimeScale ? null : new WaitForFixedUpdate();
        }

        ColorFadeCoroutine = null;
    }

    /// <summary>
    /// Cache the image component for this element
    /// </summary>
    public override void Setup()
    {
        base.Setup();
        // Image is null until Setup runs, and SetColor and SetImage depend on it.
        image = GetComponent<Image>();
    }

    private void Awake()
    {
        Setup();
    }
}
