using UnityEngine;

/// <summary>
/// A clock on a wall; a cursed clock is a CursedClock minion.
/// </summary>
public class WallClock : MonoBehaviour
{
    /// <summary>
    /// The enemy this clock has become; null while it is an ordinary clock.
    /// </summary>
    public Enemy enemy;

    /// <summary>
    /// Turns the clock into a spawned CursedClock minion of the given pack.
    /// </summary>
    public void MakeCursedClock(int packId)
    {
        enemy = gameObject.GetOrAddComponent<Enemy>();
        enemy.Spawn(EnemyMinionType.CursedClock, packId);
    }
}
