// Stand-in for NodeCanvas (ParadoxNotion.Design); not part of the game.
using System;

namespace ParadoxNotion.Design
{
    /// <summary>The menu category a task is listed under in the editor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string category)
        {
        }
    }
}
