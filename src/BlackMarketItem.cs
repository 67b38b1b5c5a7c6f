using UnityEngine;

/// <summary>
/// A store entry as the black market lists it, with whether the player can use the item.
/// </summary>
public class BlackMarketItem
{
    public StoreItemData storeItemData;

    public BlackMarketItemRequirementState itemRequirementState;

    /// <summary>
    /// Works out the requirement state from the item's skill requirement and the skills the player
    /// has unlocked.
    /// </summary>
    public BlackMarketItem(StoreItemData storeItemData)
    {
        this.storeItemData = storeItemData;
        itemRequirementState = GetRequirementState(storeItemData.itemStats);
    }

    private static BlackMarketItemRequirementState GetRequirementState(ItemStats itemStats)
    {
        if (!itemStats.HasSkillRequirement() || HasRequiredSkill(itemStats.requiredSkill))
        {
            return BlackMarketItemRequirementState.CanUse;
        }
        return itemStats.HasSkillRequirementToUse() ? BlackMarketItemRequirementState.CantUse : BlackMarketItemRequirementState.HasPenalties;
    }

    private static bool HasRequiredSkill(SkillUpgradeStats requiredSkill)
    {
        GameDataController gameDataController = Singleton<GameDataController>.instance;
        if (gameDataController.IsSkillUnlocked(requiredSkill))
        {
            return true;
        }
        // The two level-2 attachment skills stand in for each other, as the item windows show.
        SkillUpgradeStats rifleAttachment2Skill = SkillUpgradeConfigs.so.rifleAttachment2Skill;
        SkillUpgradeStats machineGunAttachment2Skill = SkillUpgradeConfigs.so.machineGunAttachment2Skill;
        if (requiredSkill == rifleAttachment2Skill || requiredSkill == machineGunAttachment2Skill)
        {
            return gameDataController.IsSkillUnlocked(rifleAttachment2Skill) || gameDataController.IsSkillUnlocked(machineGunAttachment2Skill);
        }
        return false;
    }
}
