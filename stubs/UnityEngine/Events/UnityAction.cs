// Stand-in for the Unity engine (UnityEngine.Events); not part of the game.
namespace UnityEngine.Events
{
    /// <summary>A listener with no argument, as UnityEvent calls it.</summary>
    public delegate void UnityAction();

    /// <summary>A listener with one argument, as UnityEvent&lt;T0&gt; calls it.</summary>
    public delegate void UnityAction<T0>(T0 arg0);
}
