// Stand-in for the A* Pathfinding Project (Pathfinding); not part of the game.
namespace Pathfinding
{
    /// <summary>A request for paths from one start to several targets, as Seeker.StartMultiTargetPath returns it.</summary>
    public class MultiTargetPath : ABPath
    {
    }
}
