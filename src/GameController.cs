using UnityEngine;

/// <summary>
/// Runs a mission: knows the boss being hunted and the level's boundary.
/// </summary>
public class GameController : Singleton<GameController>
{
    /// <summary>
    /// Stats of the boss enemy of the current mission (its weaknesses, its colour).
    /// </summary>
    public BossEnemyStats currentBossEnemyStats;

    /// <summary>
    /// A mission lasts as long as its GameController lives.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        MainMenuController.isInMission = true;
    }

    private void OnDestroy()
    {
        MainMenuController.isInMission = false;
    }

    /// <summary>
    /// The lowest corner of the level: the minimum of the bounds of every collider on, or under,
    /// the objects tagged LevelBoundaryCollider. Zero when the level has none.
    /// </summary>
    public Vector3 GetMinLevelBoundary()
    {
        Bounds bounds;
        return GetLevelBounds(out bounds) ? bounds.min : Vector3.zero;
    }

    /// <summary>
    /// The highest corner of the level, from the same colliders as GetMinLevelBoundary.
    /// </summary>
    public Vector3 GetMaxLevelBoundary()
    {
        Bounds bounds;
        return GetLevelBounds(out bounds) ? bounds.max : Vector3.zero;
    }

    private bool GetLevelBounds(out Bounds bounds)
    {
        bounds = new Bounds();
        bool found = false;
        foreach (GameObject boundaryGo in GameObject.FindGameObjectsWithTag(Tags.LevelBoundaryCollider))
        {
            foreach (Collider collider in boundaryGo.GetComponentsInChildren<Collider>())
            {
                if (!found)
                {
                    bounds = collider.bounds;
                    found = true;
                }
                else
                {
                    bounds.Encapsulate(collider.bounds);
                }
            }
        }
        return found;
    }
}
