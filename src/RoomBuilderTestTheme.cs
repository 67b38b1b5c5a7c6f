/*
 * Test settings: a level theme, plus toggles for opening doors inwards and for snapping the player
 * to the room origin.
 */
using UnityEngine;

public class RoomBuilderTestTheme : MonoBehaviour
{
    public ProceduralLevelStats testTheme;
    public bool openAllDoorsInwards;
    public bool snapPlayerToRoomOrigin;
}
