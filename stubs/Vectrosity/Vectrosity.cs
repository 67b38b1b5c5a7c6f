// Stand-in for Vectrosity (Vectrosity); not part of the game.
// GameExtensions.cs names this namespace but calls nothing in it.
namespace Vectrosity
{
}
