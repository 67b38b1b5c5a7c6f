/*
 * Every frame, recolors this object's Text and/or Image to match whether the nearest Button on
 * this object or a parent is interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonChildInteractionControl : MonoBehaviour
{
    public Color interactableColor;
    public Color disabledColor;

    private Button parentButton;
    private Text text;
    private Image image;

    private Color startColor;

    private void Awake()
    {
        // Searches this object first, then its ancestors; Update requires that a Button was found
        // here.
        this.parentButton = this.GetComponentInParent<Button>();
        this.text = this.GetComponent<Text>();
        this.image = this.GetComponent<Image>();

        if (this.text != null)
        {
            this.startColor = this.text.color;
        }

        if (this.image != null)
        {
            this.startColor = this.image.color;
        }
    }

    private void Update()
    {
        if (this.text != null)
        {
            // When both a Text and an Image are present, both receive the same color.
            this.text.color = this.parentButton.interactable ? this.interactableColor : this.disabledColor;
        }

        if (this.image != null)
        {
            this.image.color = this.parentButton.interactable ? this.interactableColor : this.disabledColor;
        }
    }
}
