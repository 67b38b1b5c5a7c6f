// Stand-in for the Unity engine (UnityEngine.EventSystems); not part of the game.
namespace UnityEngine.EventSystems
{
    /// <summary>One hit of GraphicRaycaster.Raycast.</summary>
    public struct RaycastResult
    {
        /// <summary>The object of the graphic that was hit.</summary>
        public GameObject gameObject { get; set; }
    }
}
