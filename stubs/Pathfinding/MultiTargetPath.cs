// Stand-in for the A* Pathfinding Project (Pathfinding); not part of the game.
using UnityEngine;

namespace Pathfinding
{
    /// <summary>A request for paths from one start to several targets, as Seeker.StartMultiTargetPath returns it.</summary>
    public class MultiTargetPath : ABPath
    {
        public Vector3 startPoint;

        public Vector3[] targetPoints;

        /// <summary>True to find a path to every target, false to stop at the nearest.</summary>
        public bool pathsForAll;
    }
}
