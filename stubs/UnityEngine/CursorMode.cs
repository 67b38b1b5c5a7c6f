// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    public enum CursorMode
    {
        Auto = 0,
        ForceSoftware = 1
    }
}
