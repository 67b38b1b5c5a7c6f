/*
 * Draws one story's generation bounds in the editor as a red rectangle at the story's height. Each
 * Vector2 bound is read as world X (x) and world Z (y). Nothing is drawn unless the parent has
 * unit scale and zero rotation. The corners are built as raw world positions that ignore the
 * parent's transform, so they would not match a scaled or rotated parent.
 */
using UnityEngine;


public class ProceduralHouseStory : MonoBehaviour
{
    public HouseGenerationBound houseGenerationBounds;

    void OnDrawGizmos()
    {
        if (transform.parent.localScale != Vector3.one || transform.parent.localEulerAngles != Vector3.zero)
        {
            return;
        }

        Gizmos.color = Color.red;

        // Example: with min (0,0) and max (10,5), the corners are (0,h,5), (10,h,5), (10,h,0) and
        // (0,h,0), where h is the story's Y position. The four lines below join them in that order
        // to close the rectangle.
        Vector3 minRoomBoundsVector = new Vector3(houseGenerationBounds.minRoomBounds.x, transform.position.y, houseGenerationBounds.maxRoomBounds.y);
        Vector3 maxRoomBoundsVector = new Vector3(houseGenerationBounds.maxRoomBounds.x, transform.position.y, houseGenerationBounds.maxRoomBounds.y);
        Vector3 minRoomBoundsVector2 = new Vector3(houseGenerationBounds.minRoomBounds.x, transform.position.y, houseGenerationBounds.minRoomBounds.y);
        Vector3 maxRoomBoundsVector2 = new Vector3(houseGenerationBounds.maxRoomBounds.x, transform.position.y, houseGenerationBounds.minRoomBounds.y);

        Gizmos.DrawLine(minRoomBoundsVector, maxRoomBoundsVector);
        Gizmos.DrawLine(maxRoomBoundsVector, maxRoomBoundsVector2);
        Gizmos.DrawLine(maxRoomBoundsVector2, minRoomBoundsVector2);
        Gizmos.DrawLine(minRoomBoundsVector2, minRoomBoundsVector);
    }
}

/// <summary>
/// A rectangle on the XZ plane, given by its min and max corners and tagged with a bound type.
/// </summary>
[System.Serializable]
public class HouseGenerationBound
{
    public HouseGenerationBoundType houseGenerationBoundType;
    public Vector2 minRoomBounds;
    public Vector2 maxRoomBounds;
}
