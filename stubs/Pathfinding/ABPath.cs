// Stand-in for the A* Pathfinding Project (Pathfinding); not part of the game.
namespace Pathfinding
{
    /// <summary>A path from one point to another.</summary>
    public class ABPath : Path
    {
        /// <summary>The graph node the path ends at.</summary>
        public GraphNode endNode;
    }
}
