/*
 * Default ending condition for a path from A to B: the search finishes only on reaching the path's
 * exact end node. The constructor requires a non-null path.
 */
using System;
using UnityEngine;

namespace Pathfinding
{
    public class ABPathEndingCondition : PathEndingCondition
    {
        public ABPathEndingCondition(ABPath p)
        {
            if (p == null)
            {
                throw new ArgumentNullException("p");
            }
            abPath = p;
            path = p;
        }

        public override bool TargetFound(PathNode node)
        {
            return node.node == abPath.endNode;
        }

        protected ABPath abPath;
    }
}
