using UnityEngine;

/// <summary>
/// RPG designer values: skill unlearning and sign prices. Made once on first use.
/// </summary>
[CreateAssetMenu(fileName = "RpgDataConfigs", menuName = "Configs/Rpg Data Configs")]
public class RpgDataConfigs : ScriptableObject
{
    private static RpgDataConfigs _so;

    public static RpgDataConfigs so
    {
        get
        {
            if (_so == null)
            {
                _so = ScriptableObject.CreateInstance<RpgDataConfigs>();
                _so.name = "RpgDataConfigs";
            }

            return _so;
        }
    }

    /// <summary>
    /// How many skills a player may unlearn in a game.
    /// </summary>
    public int unlearnSkillMaxAllowed = 3;

    /// <summary>
    /// The first unlearn costs the base; each one after it costs the increase more.
    /// </summary>
    public int redistributeSkillPointsBaseCost = 500;
    public int redistributeSkillPointsCostIncrease = 250;

    public float clueRarityUselessGoldMulti = 0.5f;
    public float clueRarityCommonGoldMulti = 1f;
    public float clueRarityValuableGoldMulti = 2f;
    public float clueRarityRareGoldMulti = 4f;

    /// <summary>
    /// A sign's price rises by this share of its value for each clue level above 1.
    /// </summary>
    public float clueGoldMultiPerLevel = 0.5f;

    public int GetRedistributeSkillPointsCost()
    {
        return redistributeSkillPointsBaseCost + redistributeSkillPointsCostIncrease * Singleton<GameDataController>.instance.gameData.playerData.numSkillPointsRedistributed;
    }

    public float GetClueRarityGoldMulti(ClueRarity clueRarity)
    {
        switch (clueRarity)
        {
            case ClueRarity.Useless:
                return clueRarityUselessGoldMulti;
            case ClueRarity.Valuable:
                return clueRarityValuableGoldMulti;
            case ClueRarity.Rare:
                return clueRarityRareGoldMulti;
            default:
                return clueRarityCommonGoldMulti;
        }
    }

    /// <summary>
    /// 1 for a level 1 sign, rising with the level of the job it came from (GameSettings).
    /// </summary>
    public float GetClueMultiFromMissionType(MissionType missionType)
    {
        return 1f + clueGoldMultiPerLevel * (Singleton<GameSettings>.instance.GetClueLevelFromMissionType(missionType) - 1);
    }
}
