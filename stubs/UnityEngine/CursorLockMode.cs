// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None = 0,
        Locked = 1,
        Confined = 2
    }
}
