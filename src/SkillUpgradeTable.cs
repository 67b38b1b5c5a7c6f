using UnityEngine;

/// <summary>
/// The skill screen: holds the skill trees and the info popup shown while a skill is hovered.
/// </summary>
public class SkillUpgradeTable : MonoBehaviour
{
    public ItemDataInfoPopup skillPopup;

    /// <summary>
    /// Shows the hovered skill's name, icon and description at the item's position.
    /// </summary>
    public void ShowSkillPopupHover(Vector3 position, SkillUpgradeItem skillUpgradeItem)
    {
        skillPopup.Show(position, skillUpgradeItem.skillUpgradeStats);
    }

    public void HideSkillPopupHover()
    {
        skillPopup.Hide();
    }
}
