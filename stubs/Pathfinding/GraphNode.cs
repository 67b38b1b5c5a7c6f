// Stand-in for the A* Pathfinding Project (Pathfinding); not part of the game.
using UnityEngine;

namespace Pathfinding
{
    /// <summary>
    /// A node of a graph. The plugin stores the position in integer millimetres (Int3); this
    /// stand-in keeps it in world units, the way the game's callers read it.
    /// </summary>
    public class GraphNode
    {
        public Vector3 position;
    }
}
