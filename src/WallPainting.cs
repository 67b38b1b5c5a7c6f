using UnityEngine;

/// <summary>
/// A painting on a wall. Shaken about its forward axis by FurnitureShaker; a cursed painting is a
/// WallPainting minion.
/// </summary>
public class WallPainting : MonoBehaviour
{
    /// <summary>
    /// The enemy this painting has become; null while it is an ordinary painting.
    /// </summary>
    public Enemy enemy;

    /// <summary>
    /// Turns the painting into a spawned WallPainting minion of the given pack.
    /// </summary>
    public void MakeCursedPainting(int packId)
    {
        enemy = gameObject.GetOrAddComponent<Enemy>();
        enemy.Spawn(EnemyMinionType.WallPainting, packId);
    }
}
