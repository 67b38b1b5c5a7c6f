// Stand-in for the Unity engine (UnityEngine.Serialization); not part of the game.
// AmbientTreeController.cs names this namespace but calls nothing in it.
namespace UnityEngine.Serialization
{
}
