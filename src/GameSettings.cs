using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game-wide designer values: texts, multipliers, colours and storage sizes.
/// </summary>
public class GameSettings : Singleton<GameSettings>
{
    /// <summary>
    /// The mature-language filter, applied in order (see FilterMatureLanguage).
    /// </summary>
    public List<DialogueProfanityWordContainer> DialogueProfanityWords = new List<DialogueProfanityWordContainer>
    {
        new DialogueProfanityWordContainer(@"\bf+u+c+k+(ing|ed|er|s)?\b", "****"),
        new DialogueProfanityWordContainer(@"\bs+h+i+t+(ty|s)?\b", "****"),
        new DialogueProfanityWordContainer(@"\bdamn(ed|it)?\b", "darn"),
        new DialogueProfanityWordContainer(@"\bhell\b", "heck")
    };

    /// <summary>
    /// What the game calls the boss's underlings in its texts.
    /// </summary>
    public string WordForMinion = "爪牙";

    /// <summary>
    /// The display name of each kind of job earning.
    /// </summary>
    public List<JobTypeInfo> JobTypeInfos = new List<JobTypeInfo>
    {
        new JobTypeInfo(MissionRewardType.JobCompleted, "任务完成"),
        new JobTypeInfo(MissionRewardType.SignsCollected, "迹象收集"),
        new JobTypeInfo(MissionRewardType.EnemiesKilled, "敌人击杀"),
        new JobTypeInfo(MissionRewardType.BossKilled, "首领击杀")
    };

    /// <summary>
    /// Scales every gun's listed damage to what it deals to enemies.
    /// </summary>
    public float PlayerGunDamageMultiplier = 1.5f;

    /// <summary>
    /// Storage slots of the safe house, before the storage skill's extra slots.
    /// </summary>
    public int storageWeaponItemsMaxSlots = 12;
    public int storageMiscItemsMaxSlots = 24;
    public int storageClueItemsMaxSlots = 16;

    /// <summary>
    /// Extra slots in each storage section once SkillUpgradeConfigs' storage skill is learnt.
    /// </summary>
    public int storageSkillExtraSlots = 6;

    public Color clueRarityUselessColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    public Color clueRarityCommonColor = new Color(1f, 1f, 1f, 1f);
    public Color clueRarityValuableColor = new Color(0.25f, 0.6f, 1f, 1f);
    public Color clueRarityRareColor = new Color(1f, 0.75f, 0.1f, 1f);

    public string GetBulletTypeAbbreviation(BulletStats bulletStats)
    {
        switch (bulletStats.bulletType)
        {
            case BulletType.AntiNightmare:
                return "AN";
            case BulletType.UltraViolet:
                return "UV";
            default:
                return "STD";
        }
    }

    public string GetBulletTypeFullName(BulletStats bulletStats)
    {
        switch (bulletStats.bulletType)
        {
            case BulletType.AntiNightmare:
                return "反梦魇弹";
            case BulletType.UltraViolet:
                return "紫外线弹";
            default:
                return "标准弹";
        }
    }

    /// <summary>
    /// Clues from harder jobs are of a higher level: 1 for the first scouting job up to 5 for an
    /// exorcism.
    /// </summary>
    public int GetClueLevelFromMissionType(MissionType missionType)
    {
        switch (missionType)
        {
            case MissionType.Scouting:
                return 1;
            case MissionType.Scouting2:
                return 2;
            case MissionType.Investigation:
                return 3;
            case MissionType.Extermination:
                return 4;
            case MissionType.Exorcism:
                return 5;
            default:
                return 1;
        }
    }

    public Color GetClueRarityColor(ClueRarity clueRarity)
    {
        switch (clueRarity)
        {
            case ClueRarity.Useless:
                return clueRarityUselessColor;
            case ClueRarity.Valuable:
                return clueRarityValuableColor;
            case ClueRarity.Rare:
                return clueRarityRareColor;
            default:
                return clueRarityCommonColor;
        }
    }

    public int GetStorageWeaponItemsMaxSlots()
    {
        return storageWeaponItemsMaxSlots + GetStorageExtraSlotsFromSkills();
    }

    public int GetStorageMiscItemsMaxSlots()
    {
        return storageMiscItemsMaxSlots + GetStorageExtraSlotsFromSkills();
    }

    public int GetStorageClueItemsMaxSlots()
    {
        return storageClueItemsMaxSlots + GetStorageExtraSlotsFromSkills();
    }

    private int GetStorageExtraSlotsFromSkills()
    {
        return Singleton<GameDataController>.instance.IsSkillUnlocked(SkillUpgradeConfigs.so.storageUpgradeSkill) ? storageSkillExtraSlots : 0;
    }
}
