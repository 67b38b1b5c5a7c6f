// Stand-in for the A* Pathfinding Project (Pathfinding); not part of the game.
namespace Pathfinding
{
    /// <summary>Base of the path requests.</summary>
    public abstract class Path
    {
    }
}
