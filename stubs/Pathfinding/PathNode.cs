// Stand-in for the A* Pathfinding Project (Pathfinding); not part of the game.
namespace Pathfinding
{
    /// <summary>The search's record for one graph node.</summary>
    public class PathNode
    {
        public GraphNode node;
    }
}
