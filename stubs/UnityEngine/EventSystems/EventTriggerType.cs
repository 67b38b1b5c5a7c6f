// Stand-in for the Unity engine (UnityEngine.EventSystems); not part of the game.
namespace UnityEngine.EventSystems
{
    /// <summary>The kinds of event an EventTrigger entry listens to (values as in Unity).</summary>
    public enum EventTriggerType
    {
        PointerEnter = 0,
        PointerExit = 1,
        PointerDown = 2
    }
}
