// Stand-in for the Unity engine (UnityEngine.Events); not part of the game.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Keeps the listeners added at run time. As in Unity they are not serialized: the list lives
    /// in a private [NonSerialized] field, so a copy made by Instantiate starts with none.
    /// </summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized]
        private List<Delegate> runtimeListeners;

        private List<Delegate> Listeners
        {
            get
            {
                // Made on first use, because a copy may be built without running the constructor.
                if (runtimeListeners == null)
                {
                    runtimeListeners = new List<Delegate>();
                }
                return runtimeListeners;
            }
        }

        protected void AddDelegate(Delegate listener)
        {
            Listeners.Add(listener);
        }

        /// <summary>Removes all listeners added at run time.</summary>
        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }

        /// <summary>
        /// The listeners as they are when Invoke starts: one added or removed while the event runs
        /// takes effect from the next Invoke, as in Unity.
        /// </summary>
        protected List<Delegate> ListenersSnapshot()
        {
            return new List<Delegate>(Listeners);
        }
    }
}
