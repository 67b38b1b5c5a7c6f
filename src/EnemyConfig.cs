/*
 * Builds the boss stats in memory. The constructor makes one BossEnemyStats asset per EnemyType
 * value, named after the value and tinted from a fixed colour table. GetBossEnemyStats then finds
 * an entry by type with a linear search.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The designer data of the bosses: one BossEnemyStats per EnemyType, made with its colour.
/// </summary>
public class EnemyConfig
{
    public List<BossEnemyStats> bossEnemyStats = new List<BossEnemyStats>();

    public EnemyConfig()
    {
        // Enum.GetValues returns the values in numeric order, so the list holds exactly one entry
        // per value, in that order.
        foreach (EnemyType enemyType in Enum.GetValues(typeof(EnemyType)))
        {
            BossEnemyStats stats = ScriptableObject.CreateInstance<BossEnemyStats>();
            stats.name = enemyType.ToString();
            stats.enemyType = enemyType;
            stats.color = GetDefaultColor(enemyType);
            bossEnemyStats.Add(stats);
        }
    }

    /// <summary>
    /// The stats of the boss of this type; null for a type with none.
    /// </summary>
    public BossEnemyStats GetBossEnemyStats(EnemyType enemyType)
    {
        // List.Find gives null when nothing matches; since the constructor covers every defined
        // value, null comes only from an undefined cast value or an entry removed from the public
        // list.
        return bossEnemyStats.Find(x => x.enemyType == enemyType);
    }

    private static Color GetDefaultColor(EnemyType enemyType)
    {
        switch (enemyType)
        {
            case EnemyType.Banshee: return new Color(0.6f, 0.8f, 1f, 1f);
            case EnemyType.Kelpie: return new Color(0.1f, 0.6f, 0.6f, 1f);
            case EnemyType.Shadow: return new Color(0.3f, 0.1f, 0.4f, 1f);
            case EnemyType.Nightmare: return new Color(0.6f, 0f, 0.05f, 1f);
            case EnemyType.Werewolf: return new Color(0.5f, 0.3f, 0.1f, 1f);
            case EnemyType.Changling: return new Color(0.2f, 0.7f, 0.2f, 1f);
            case EnemyType.Nosferatu: return new Color(0.8f, 0.05f, 0.2f, 1f);
            case EnemyType.Wendigo: return new Color(0.85f, 0.95f, 1f, 1f);
            case EnemyType.Lamia: return new Color(0.7f, 0.8f, 0.1f, 1f);
            case EnemyType.Leviathan: return new Color(0.05f, 0.15f, 0.5f, 1f);
            case EnemyType.Gargoyles: return new Color(0.5f, 0.5f, 0.5f, 1f);
            case EnemyType.Itzanma: return new Color(1f, 0.5f, 0f, 1f);
            case EnemyType.Ghast: return new Color(0.75f, 0.9f, 0.7f, 1f);
            // Any type without a case here is tinted white.
            default: return Color.white;
        }
    }
}
