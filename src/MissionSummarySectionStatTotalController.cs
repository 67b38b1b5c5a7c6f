/*
 * Fills the section's total row and, when a circle image is assigned, shows or hides it according
 * to showCircle.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionSummarySectionStatTotalController : MonoBehaviour
{
    public Text titleText;
    public Text valueText;

    public bool showCircle;
    public Image circleImage;

    public void Setup(string title, string value)
    {
        titleText.text = title;
        valueText.text = value;

        if (circleImage != null)
        {
            circleImage.gameObject.SetActive(showCircle);
        }
    }
}
