using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The safe house screen: its windows (storage, skills, crafting, ...) open over it, and leaving one
/// closes them all. The storage window follows the player's skill changes from the start.
/// </summary>
public class SafeHouseController : Singleton<SafeHouseController>
{
    public List<GameObject> windows = new List<GameObject>();

    public SafeHouseStorageItems storageWindow;

    private void Start()
    {
        storageWindow.RegisterDataCallbacks();
    }

    public void HideAllWindows()
    {
        foreach (GameObject window in windows)
        {
            window.SetActive(false);
        }
    }
}
