using UnityEngine;

/// <summary>
/// A painting on a wall. Shaken about its forward axis by FurnitureShaker; a cursed painting is a
/// WallPainting minion.
/// </summary>
public class WallPainting : MonoBehaviour
{
    /// <summary>
    /// Turns the painting into a spawned WallPainting minion of the given pack.
    /// </summary>
    public void MakeCursedPainting(int packId)
    {
        gameObject.GetOrAddComponent<Enemy>().Spawn(EnemyMinionType.WallPainting, packId);
    }
}
