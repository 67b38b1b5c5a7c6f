// Stand-in for NodeCanvas (NodeCanvas.Framework); not part of the game.
using UnityEngine;

namespace NodeCanvas.Framework
{
    /// <summary>
    /// An action a behaviour tree runs on an agent. No graph runs here: Run is the stand-in's way
    /// to run a task, as NodeCanvas does when the task's node is reached.
    /// </summary>
    public abstract class ActionTask
    {
        private Component initializedFor;

        /// <summary>The component the task runs on.</summary>
        public Component agent { get; private set; }

        /// <summary>True from Run until Stop.</summary>
        public bool isRunning { get; private set; }

        /// <summary>Called once per agent before the first execution; returns an error text, or null when ready.</summary>
        protected virtual string OnInit()
        {
            return null;
        }

        /// <summary>Called each time the task starts.</summary>
        protected virtual void OnExecute()
        {
        }

        /// <summary>Called when the task stops.</summary>
        protected virtual void OnStop()
        {
        }

        /// <summary>
        /// Stand-in only: sets the agent, calls OnInit the first time for this agent, then OnExecute.
        /// Returns OnInit's error (and executes nothing) or null.
        /// </summary>
        public string Run(Component agent)
        {
            this.agent = agent;
            if (initializedFor != agent)
            {
                string error = OnInit();
                if (error != null)
                {
                    return error;
                }
                initializedFor = agent;
            }
            isRunning = true;
            OnExecute();
            return null;
        }
    }
}
