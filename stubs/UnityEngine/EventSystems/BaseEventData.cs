// Stand-in for the Unity engine (UnityEngine.EventSystems); not part of the game.
namespace UnityEngine.EventSystems
{
    /// <summary>Data sent with a UI event.</summary>
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
            this.eventSystem = eventSystem;
        }

        /// <summary>The event system the event belongs to (may be null).</summary>
        public EventSystem eventSystem { get; private set; }
    }
}
