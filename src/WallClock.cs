using UnityEngine;

/// <summary>
/// A clock on a wall; a cursed clock is a CursedClock minion.
/// </summary>
public class WallClock : MonoBehaviour
{
    /// <summary>
    /// Turns the clock into a spawned CursedClock minion of the given pack.
    /// </summary>
    public void MakeCursedClock(int packId)
    {
        gameObject.GetOrAddComponent<Enemy>().Spawn(EnemyMinionType.CursedClock, packId);
    }
}
