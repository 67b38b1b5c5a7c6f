/*
 * Six player stats, numbered 0 (Health) to 5 (LootFind).
 */
using System;

[Serializable]
public enum PlayerStatType
{
    Health,
    Armour,
    Damage,
    Stability,
    ExpGain,
    LootFind
}
