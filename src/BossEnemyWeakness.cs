using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One weakness of a boss: an item that works well against it, the bonuses it gives, and the
/// journal level (1 to 3) at which it is revealed.
/// </summary>
[Serializable]
public class BossEnemyWeakness
{
    public int level = 1;

    public ItemStats itemStats;

    public List<BonusStat> bonusStats = new List<BonusStat>();
}
