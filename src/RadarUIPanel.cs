/*
 * Draws a top-down map of the level's rooms on the UI and reveals each room once the player has
 * entered it. SetupRadars must run first: it clones a room template for every room collider,
 * scales world X and Z into anchored positions and sizes, and groups the clones by room. Entering
 * a room only marks it explored; ShowRadar applies that by showing the walls of explored rooms and
 * attaches the player icon to the current room. HideRadar fades the panel out and then deactivates
 * the map, and ShowRadar cancels any pending fade-out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Groups the UI pieces drawn for one room; explored starts false and is set once the player enters
/// the room.
/// </summary>
class RoomDetectorContainer
{
    public int roomNumber;
    public bool explored;
    public RadarType radarType;
    public List<GameObject> walls = new List<GameObject>();

    public RoomDetectorContainer(RadarType radarType, int roomNumber, List<GameObject> rooms)
    {
        this.roomNumber = roomNumber;
        this.radarType = radarType;

        foreach(GameObject roomItem in rooms)
        {
            // Each piece must have a child named walls, and the first entry is where ShowRadar
            // parents the player icon.
            walls.Add(roomItem.transform.FindChild("walls").gameObject);
        }

        explored = false;
    }

    public void ShowWalls(bool state)
    {
        foreach(GameObject item in walls)
        {
            item.SetActive(state);
        }
    }
}

public class RadarUIPanel : UIPanel
{
    /// <summary>
    /// Positional scale for converting game space to ui space
    /// </summary>
    [SerializeField]
    float positionScale;

    /// <summary>
    /// Size scale for sizing up the walls
    /// </summary>
    [SerializeField]
    float sizeScale;

    /// <summary>
    /// Kept so a later show or hide can stop a fade-out that is still waiting to deactivate the
    /// map.
    /// </summary>
    Coroutine coroutine_fadeOut;

    /// <summary>
    /// All three maps are keyed by radar type and filled only for GhostRadar in SetupRadars, so any
    /// other type throws on lookup.
    /// </summary>
    Dictionary<RadarType, GameObject> radarTypeHouses = new Dictionary<RadarType, GameObject>();
    Dictionary<RadarType, GameObject> radarTypePlayerIcons = new Dictionary<RadarType, GameObject>();
    Dictionary<RadarType, List<RoomDetectorContainer>> radarTypeRooms = new Dictionary<RadarType, List<RoomDetectorContainer>>();

    // Music alert audio
    AudioSource GhastAttackWaveAlertAudioSource;
    Coroutine GhastAttackWaveImageFlashCoroutine = null;

    /// <summary>
    /// Show the radar for the specified section, hiding all other sections
    /// </summary>
    public void ShowRadar(RadarType radarType)
    {
        // Stopping the fade-out first keeps its delayed deactivation from hiding the map that is
        // about to be shown.
        if (coroutine_fadeOut != null)
        {
            StopCoroutine(coroutine_fadeOut);
        }

        GetComponent<UiFadeOld>().FadeIn();

        // Hide all the sub panels
        foreach(GameObject go in radarTypeHouses.Values)
        {
            go.SetActive(false);
        }

        // Show the chosen panel
        radarTypeHouses[radarType].SetActive(true);

        // In a neutral zone the icon is hidden instead of placed.
        if(!Singleton<PlayerController>.instance.IsPlayerInNeutralZone())
        {
            // The current room number is used as a list index, so rooms must have been added in
            // room-number order starting at zero, and that room needs at least one wall piece.
            radarTypePlayerIcons[radarType].gameObject.SetActive(true);

            // Position the player icon on the ui
            radarTypePlayerIcons[radarType].transform.SetParent(radarTypeRooms[radarType][Singleton<PlayerController>.instance.GetCurrentRoomNumber()].walls[0].transform);
            radarTypePlayerIcons[radarType].transform.localPosition = Vector3.zero;
            // Position and scale are reset after reparenting so the icon sits at the centre of the
            // wall piece at unit scale.
            radarTypePlayerIcons[radarType].transform.localScale = Vector3.one;
        }
        else
        {
            radarTypePlayerIcons[radarType].gameObject.SetActive(false);
        }

        // Hide/Show the relevant walls
        foreach(var room in radarTypeRooms[radarType])
        {
            // Walls are refreshed only here, so a room explored while the radar is open shows up
            // on the next ShowRadar.
            room.ShowWalls(room.explored);
        }
    }

    public void HideRadar(RadarType radarType)
    {
        if (coroutine_fadeOut != null)
        {
            StopCoroutine(coroutine_fadeOut);
        }
        // Calling hide again restarts the fade-out and its wait.
        coroutine_fadeOut = StartCoroutine(FadeOutCo(radarType));
    }

    private IEnumerator FadeOutCo(RadarType radarType)
    {
        GetComponent<UiFadeOld>().FadeOut();
        // The map is deactivated only after the fade's own out time has passed.
        yield return new WaitForSeconds(GetComponent<UiFadeOld>().fadeTimeOut);
        radarTypeHouses[radarType].SetActive(false);
    }

    public void GhastAttackWaveEnded()
    {
        if(GhastAttackWaveAlertAudioSource != null)
        {
            GhastAttackWaveAlertAudioSource.Stop();
            // Both fields are cleared, so a second call does nothing.
            GhastAttackWaveAlertAudioSource = null;
        }
        if (GhastAttackWaveImageFlashCoroutine != null)
        {
            Singleton<GameController>.instance.StopCoroutine(GhastAttackWaveImageFlashCoroutine);
            GhastAttackWaveImageFlashCoroutine = null;
        }
    }

    /// <summary>
    /// The white fade replaces the red one after 0.2 seconds, because FadeToColor stops any fade
    /// still running on that image.
    /// </summary>
    private IEnumerator DetectorFadeCo(UIImageElement image)
    {
        image.FadeToColor(Color.red, 0.15f);
        
        yield return new WaitForSeconds(0.2f);

        image.FadeToColor(Color.white, 6f);
    }

    private void UpdateGhastAttackFill()
    {

    }

    /// <summary>
    /// Pulses the fill alpha by 0.1 per fixed update, about ten steps down to zero and ten back up,
    /// and keeps looping until stopped. If the fill starts fully transparent, the first check fails
    /// and the loop ends at once.
    /// </summary>
    private IEnumerator GhastAttackWaveImageFlashCo()
    {
        bool goingDown = true;
        float speed = 0.1f;
        Image fillImage = Singleton<UIController>.instance.GetElement<UIImageElement>(RadarElementEnum.Image.GhastAttackIndicatorFill).image;

        while(goingDown ? fillImage.color.a > 0 : fillImage.color.a < 1)
        {
            fillImage.color += new Color(0, 0, 0, goingDown ? -speed : speed);

            if(!goingDown)
            {
                if (fillImage.color.a >= 1)
                {
                    goingDown = true;
                }
            }
            else
            {
                if (fillImage.color.a <= 0)
                {
                    goingDown = false;
                }
            }
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Find all setup the UI for the radar. This creates all the icons and houses on the radar.
    /// </summary>
    public void SetupRadars()
    {
        // Dictionary.Add throws on a second call, so setup runs once, and only GhostRadar is
        // registered.
        radarTypeRooms.Add(RadarType.GhostRadar, new List<RoomDetectorContainer>());
        // Rooms can be marked explored only after this subscription is made.
        Singleton<PlayerController>.instance.OnPlayerEnteredRoom += OnPlayerEnteredRoom;

        radarTypeHouses[RadarType.GhostRadar] = Singleton<UIController>.instance.GetElement<UIElement>(RadarElementEnum.GameObject.GhostHouse).gameObject;
        radarTypeHouses[RadarType.GhostRadar].SetActive(false);
        radarTypePlayerIcons[RadarType.GhostRadar] = Singleton<UIController>.instance.GetElement<UIElement>(RadarElementEnum.GameObject.GhostPlayerIcon).gameObject;
        var roomUiGo = Singleton<UIController>.instance.GetElement<UIElement>(RadarElementEnum.GameObject.Room).gameObject;

        foreach (var item in Singleton<RoomController>.instance.GetRooms())
        {
            // For each room get the colliders
            var colliders = item.GetColliders();
            List<GameObject> roomWalls = new List<GameObject>();

            foreach(var collider in colliders)
            {
                // World X and Z become anchored X and Y, and height is dropped: with positionScale
                // 2, a collider at (10, 0, -4) lands at (20, -8).
                Vector3 localPosition = collider.transform.position * positionScale;
                // Size comes from the collider's world bounds on X and Z, times sizeScale.
                Vector2 size = new Vector2(collider.bounds.size.x, collider.bounds.size.z) * sizeScale;

                // Create a new ui gameobject
                GameObject uiRoom = Instantiate(roomUiGo);
                uiRoom.SetActive(true);
                uiRoom.transform.SetParent(roomUiGo.transform.parent);
                // SetParent keeps the world transform by default, so scale is reset to one
                // afterwards.
                uiRoom.transform.localScale = Vector3.one;
                roomWalls.Add(uiRoom);

                RectTransform uiRectTransform = uiRoom.GetComponent<RectTransform>();
                uiRectTransform.anchoredPosition = new Vector2(localPosition.x, localPosition.z);
                uiRectTransform.sizeDelta = size;
            }

            radarTypeRooms[RadarType.GhostRadar].Add(new RoomDetectorContainer(RadarType.GhostRadar, item.GetRoomNumber(), roomWalls));
        }
    }

    /// <summary>
    /// Detect when a room has been entered and turn on the ui rooms
    /// </summary>
    void OnPlayerEnteredRoom(RoomInfo roomInfo)
    {
        // Every radar type's room with a matching number is marked, but no walls are redrawn here.
        foreach(var item in radarTypeRooms)
        {
            foreach(var room in item.Value)
            {
                if(room.roomNumber == roomInfo.GetRoomNumber())
                {
                    room.explored = true;
                }
            }
        }
    }
}
