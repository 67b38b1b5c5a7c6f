// Stand-in for the Unity engine (UnityEngine.Events); not part of the game.
using System;

namespace UnityEngine.Events
{
    /// <summary>An event without arguments (Button.onClick).</summary>
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddDelegate(call);
        }

        /// <summary>Calls the listeners in the order they were added.</summary>
        public void Invoke()
        {
            foreach (UnityAction listener in ListenersSnapshot())
            {
                listener();
            }
        }
    }

    /// <summary>An event with one argument (onValueChanged of Toggle, Slider, Dropdown; EventTrigger entries).</summary>
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddDelegate(call);
        }

        /// <summary>Calls the listeners in the order they were added.</summary>
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in ListenersSnapshot())
            {
                listener(arg0);
            }
        }
    }
}
