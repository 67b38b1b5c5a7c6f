using UnityEngine;

/// <summary>
/// A minion in the level: its kind, the pack it belongs to, whether it has spawned, its health,
/// and whether its behaviour tree is in an attacking node.
/// </summary>
public class Enemy : MonoBehaviour
{
    public EnemyMinionType minionType = EnemyMinionType.None;
    /// <summary>
    /// Enemies of one pack share an id; -1 until the enemy is spawned into a pack.
    /// </summary>
    public int packId = -1;
    public float maxHealth = 100f;
    public float health = 100f;

    /// <summary>
    /// Set by the behaviour tree while the enemy is attacking; attacking enemies open any unlocked
    /// door they touch.
    /// </summary>
    public bool isInAttackingNode;
    public bool hasEnemySpawned;

    /// <summary>
    /// Makes this enemy a spawned minion of the given kind in the given pack, at full health.
    /// </summary>
    public void Spawn(EnemyMinionType minionType, int packId)
    {
        this.minionType = minionType;
        this.packId = packId;
        health = maxHealth;
        hasEnemySpawned = true;
    }

    public bool IsAlive()
    {
        return health > 0f;
    }
}
