/*
 * Fills one summary row. A default Color, transparent black, means no highlight; any other colour
 * tints the title and value and makes the value bold.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MissionSummarySectionStatController : MonoBehaviour
{
    public Text titleText;
    public Text valueText;

    public void Setup(string title, string value, Color negativeColor = new Color())
    {
        titleText.text = title;
        valueText.text = value;

        if (!negativeColor.Equals(new Color()))
        {
            titleText.color = negativeColor;
            valueText.color = negativeColor;

            valueText.fontStyle = FontStyle.Bold;
        }
    }
}
