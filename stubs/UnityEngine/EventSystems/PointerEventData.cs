// Stand-in for the Unity engine (UnityEngine.EventSystems); not part of the game.
namespace UnityEngine.EventSystems
{
    /// <summary>Data sent with a pointer event: where the pointer is and which button.</summary>
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        /// <summary>Screen position of the pointer, in pixels.</summary>
        public Vector2 position { get; set; }

        /// <summary>The button of a click; Left unless set (Button and Toggle react to Left only).</summary>
        public InputButton button { get; set; }
    }
}
