using UnityEngine;

/// <summary>
/// A corpse lying in the level; it can become an infested or a parasitic corpse minion.
/// </summary>
public class Corpse : MonoBehaviour
{
    /// <summary>
    /// Turns the corpse into a spawned InfestedCorpse minion of the given pack.
    /// </summary>
    public void MakeInfestedCorpse(int packId)
    {
        MakeEnemy(EnemyMinionType.InfestedCorpse, packId);
    }

    /// <summary>
    /// Turns the corpse into a spawned parasitic corpse of the given pack; minionType must be
    /// ParasiticCorpse or its single variant ParasiticCorpsex1.
    /// </summary>
    public void MakeParasiticCorpse(EnemyMinionType minionType, int packId)
    {
        MakeEnemy(minionType, packId);
    }

    private void MakeEnemy(EnemyMinionType minionType, int packId)
    {
        gameObject.GetOrAddComponent<Enemy>().Spawn(minionType, packId);
    }
}
