/*
 * Once the room controller reports that rooms are set up, turns this object's painting, clock or
 * corpse into the chosen forced enemy variant.
 */
using UnityEngine;

public class ForceEnemy : MonoBehaviour
{
    /// <summary>
    /// This static counter is shared by every instance. Each conversion passes the current value
    /// and then increments it, so successive forced enemies get 140, 141, 142 and so on.
    /// </summary>
    public static int PackId = 140;

    public ForcedEnemyType enemyType;

    private void Awake()
    {
        Singleton<RoomController>.instance.OnRoomsSetup += OnRoomsSetup;
    }

    private void OnRoomsSetup()
    {
        if (enemyType == ForcedEnemyType.CursedPainting)
        {
            GetComponent<WallPainting>().MakeCursedPainting(PackId++);
        }
        else if (enemyType == ForcedEnemyType.CursedClock)
        {
            GetComponent<WallClock>().MakeCursedClock(PackId++);
        }
        else if (enemyType == ForcedEnemyType.InfestedCorpse)
        {
            GetComponent<Corpse>().MakeInfestedCorpse(PackId++);
        }
        else if (enemyType == ForcedEnemyType.ParasiticCorpse)
        {
            GetComponent<Corpse>().MakeParasiticCorpse(EnemyMinionType.ParasiticCorpse, PackId++);
        }
        else if (enemyType == ForcedEnemyType.ParasiticCorpsex1)
        {
            GetComponent<Corpse>().MakeParasiticCorpse(EnemyMinionType.ParasiticCorpsex1, PackId++);
        }
    }
}
