// Stand-in for the A* Pathfinding Project (Pathfinding); not part of the game.
namespace Pathfinding
{
    /// <summary>Decides which node ends a path search.</summary>
    public abstract class PathEndingCondition
    {
        /// <summary>The path the condition belongs to.</summary>
        protected Path path;

        /// <summary>True when the search may end at this node.</summary>
        public abstract bool TargetFound(PathNode node);
    }
}
