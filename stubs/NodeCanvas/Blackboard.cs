// Stand-in for NodeCanvas (NodeCanvas.Framework); not part of the game.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NodeCanvas.Framework
{
    /// <summary>Named variables that the tasks of an agent share.</summary>
    public class Blackboard : MonoBehaviour
    {
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        /// <summary>Sets the variable of that name, adding it when missing.</summary>
        public void SetVariableValue(string name, object value)
        {
            variables[name] = value;
        }

        /// <summary>The names of all variables.</summary>
        public string[] GetVariableNames()
        {
            return variables.Keys.ToArray();
        }
    }
}
