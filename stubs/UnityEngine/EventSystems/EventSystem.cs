// Stand-in for the Unity engine (UnityEngine.EventSystems); not part of the game.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The scene's event system. The one enabled last is current, as in Unity; nothing polls
    /// input here: a host or test sends pointer events to the handlers itself.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        protected virtual void OnEnable()
        {
            current = this;
        }

        protected virtual void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }
}
