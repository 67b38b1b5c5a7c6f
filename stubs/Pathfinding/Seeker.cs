// Stand-in for the A* Pathfinding Project (Pathfinding); not part of the game.
using UnityEngine;

namespace Pathfinding
{
    /// <summary>
    /// Asks for paths for its object. The stand-in searches nothing: it keeps the last request
    /// (lastStart, lastTargets, lastPathsForAll) where a caller can read it.
    /// </summary>
    public class Seeker : MonoBehaviour
    {
        public Vector3 lastStart;

        public Vector3[] lastTargets;

        public bool lastPathsForAll;

        /// <summary>Records a request for paths from start to each target and returns it as a path object.</summary>
        public MultiTargetPath StartMultiTargetPath(Vector3 start, Vector3[] endPoints, bool pathsForAll)
        {
            lastStart = start;
            lastTargets = endPoints;
            lastPathsForAll = pathsForAll;
            MultiTargetPath path = new MultiTargetPath();
            return path;
        }
    }
}
