using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Prefabs the code instantiates by name. One not assigned in the scene is built on Awake as a
/// prefab asset (outside the scene) with the components its users read.
/// </summary>
public class Prefabs : Singleton<Prefabs>
{
    /// <summary>
    /// The button SkillUpgradeItem puts under each skill: an Image, a Button and the unlearn logic.
    /// </summary>
    public GameObject UnlearnSkillButton;

    /// <summary>
    /// Falling-rock effects HackWallBreaker picks from at random.
    /// </summary>
    public GameObject[] FallingRocks;

    protected override void Awake()
    {
        base.Awake();

        if (UnlearnSkillButton == null)
        {
            UnlearnSkillButton = GameObject.CreateAsset("UnlearnSkillButton");
            UnlearnSkillButton.AddComponent<RectTransform>();
            UnlearnSkillButton.AddComponent<Image>();
            UnlearnSkillButton.AddComponent<Button>();
            UnlearnSkillButton.AddComponent<SkillUpgradeItemUnlearnButton>();
        }

        if (FallingRocks == null || FallingRocks.Length == 0)
        {
            FallingRocks = new GameObject[] { GameObject.CreateAsset("FallingRocks1"), GameObject.CreateAsset("FallingRocks2") };
        }
    }
}
