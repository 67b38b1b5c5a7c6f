using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The designer data of one boss: its colour and its weaknesses by journal level.
/// </summary>
public class BossEnemyStats : ScriptableObject
{
    public EnemyType enemyType;

    public Color color = Color.white;

    public List<BossEnemyWeakness> weaknesses = new List<BossEnemyWeakness>();

    /// <summary>
    /// The items the boss is weak to at this journal level, in list order.
    /// </summary>
    public List<ItemStats> GetEveryWeaknessItemStats(int level)
    {
        return weaknesses.Where(x => x.level == level && x.itemStats != null).Select(x => x.itemStats).ToList();
    }

    /// <summary>
    /// Every bonus the weaknesses at this level give for the item; empty when it is no weakness.
    /// </summary>
    public BonusStat[] GetWeaknessBonusStats(int level, ItemStats itemStats)
    {
        return weaknesses.Where(x => x.level == level && x.itemStats != null && x.itemStats.IsEqualTo(itemStats)).SelectMany(x => x.bonusStats).ToArray();
    }
}
