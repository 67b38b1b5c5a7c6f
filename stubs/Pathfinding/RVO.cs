// Stand-in for the A* Pathfinding Project (Pathfinding.RVO); not part of the game.
// The game names this namespace (SettingsMenuController.cs) but calls nothing in it.
namespace Pathfinding.RVO
{
}
