// Stand-in for the A* Pathfinding Project (Pathfinding); not part of the game.
using UnityEngine;

namespace Pathfinding
{
    /// <summary>A grid of width × depth nodes of nodeSize world units, centred on center. Nothing is scanned here.</summary>
    public class GridGraph
    {
        public Vector3 center;

        public float nodeSize = 1f;

        public int width;

        public int depth;

        /// <summary>Sets the node counts and node size together.</summary>
        public void SetDimensions(int width, int depth, float nodeSize)
        {
            this.width = width;
            this.depth = depth;
            this.nodeSize = nodeSize;
        }
    }
}
