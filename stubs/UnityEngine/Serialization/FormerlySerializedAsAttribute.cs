// Stand-in for the Unity engine (UnityEngine.Serialization); not part of the game.
using System;

namespace UnityEngine.Serialization
{
    /// <summary>The field's old name in saved scenes and prefabs (read when loading them; nothing to do here).</summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public string oldName { get; }

        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
    }
}
