/*
 * Picks one starting point, either fixed by testModeIndex or random, and remembers its index. A
 * matching player offset can then be read from the parallel offset list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProceduralVanStartingPoint : MonoBehaviour
{
    public bool testMode;
    public int testModeIndex;
    public List<GameObject> startingPoints;
    public List<Vector3> playerOffsetFromStartingPoints;

    /// <summary>
    /// Stays 0 until GetRandomStartingPoint runs, so reading the offset first gives the first
    /// point's entry.
    /// </summary>
    private int currentIndexUsed = 0;

    public Transform GetRandomStartingPoint()
    {
        if (testMode)
        {
            if (testModeIndex >= startingPoints.Count)
            {
                Debug.LogWarning("your test mode index is > the number of elements in the array");
            }

            currentIndexUsed = testModeIndex;
            return startingPoints[testModeIndex].transform;
        }
        else
        {
            int index = Random.Range(0, startingPoints.Count);
            currentIndexUsed = index;
            return startingPoints[index].transform;
        }
    }

    public Vector3 GetPlayerOffsetFromStartingPoint()
    {
        // A shorter offset list yields Vector3.zero for unmatched indices instead of throwing.
        if (currentIndexUsed >= playerOffsetFromStartingPoints.Count)
        {
            Debug.LogWarning("the player offset from starting points array needs to have same number of elements as the starting points array");
            return Vector3.zero;
        }

        return playerOffsetFromStartingPoints[currentIndexUsed];
    }
}
