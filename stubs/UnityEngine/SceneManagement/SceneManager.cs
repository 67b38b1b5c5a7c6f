// Stand-in for the Unity engine (UnityEngine.SceneManagement); not part of the game.
// SettingsMenuController.cs names this namespace but calls nothing in it.
namespace UnityEngine.SceneManagement
{
}
