using UnityEngine;

/// <summary>
/// Prefabs the code instantiates, assigned in the scene.
/// </summary>
public class Prefabs : Singleton<Prefabs>
{
    /// <summary>
    /// The button SkillUpgradeItem puts under each skill: a Button with the unlearn logic, hidden
    /// until a learnt skill is hovered.
    /// </summary>
    public GameObject UnlearnSkillButton;

    /// <summary>
    /// Falling-rock effects HackWallBreaker picks from at random.
    /// </summary>
    public GameObject[] FallingRocks;
}
