// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>
    /// The root of a UI tree: UI elements live under it (GraphicRaycaster, on the same object,
    /// hits its graphics). Nothing renders here.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
    }
}
