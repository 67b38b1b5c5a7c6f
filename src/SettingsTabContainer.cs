/*
 * Holds one settings tab's button, selected marker and content, and switches them together: Select
 * shows the marker and content with the selected sprite, and Deselect hides them and restores the
 * normal sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SettingsTabContainer
{  
    public Button tabButton;
    public GameObject tabButtonSelectedGo;
    public SettingsTabTypes tabType;
    public GameObject tabGo;    

    public void Select(Sprite tabSelectedStateSprite)
    {
        tabButton.GetComponent<Image>().sprite = tabSelectedStateSprite;
        tabButtonSelectedGo.SetActive(true);
        tabGo.SetActive(true);
    }

    public void Deselect(Sprite tabNormalStateSprite)
    {              
        tabButton.GetComponent<Image>().sprite = tabNormalStateSprite;
        tabButtonSelectedGo.SetActive(false);
        tabGo.SetActive(false);
    }
}
