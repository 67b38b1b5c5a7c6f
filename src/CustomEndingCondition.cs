/*
 * Ends a pathfinding search at the first node whose horizontal (x/z) distance to a target point is
 * below a radius, rather than only at the path's exact end node.
 */
using Pathfinding;
using UnityEngine;

public class CustomEndingCondition : ABPathEndingCondition
{
    public CustomEndingCondition(ABPath path, Vector3 targetPosition, float distance) : base(path)
    {
        this.targetPosition = targetPosition;
        this.distance = distance;
    }

    public override bool TargetFound(PathNode node)
    {
        Vector2 nodePosition = new Vector2(node.node.position.x, node.node.position.z);
        // Height is dropped from both points, so nodes directly above or below the target match
        // just as nodes level with it do.
        return Vector2.Distance(nodePosition, new Vector2(targetPosition.x, targetPosition.z)) < distance;
    }

    public Vector3 targetPosition;

    public float distance = 0.25f;
}
