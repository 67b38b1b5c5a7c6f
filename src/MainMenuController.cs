using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The main menu (title, safe house, shops): where the player is, its popup, quick menu and skill
/// table. Whether a job is running is kept here, as a static, for the screens both sides share.
/// </summary>
public class MainMenuController : Singleton<MainMenuController>
{
    /// <summary>
    /// True while a job (mission) runs; the game sets it when a job starts, and the main menu clears
    /// it when it loads.
    /// </summary>
    public static bool isInMission;

    public MainMenuLocationType currentMainMenuLocation;
    public PopupController popupController;
    public QuickMenuController quickMenuController;
    public SkillUpgradeTable skillUpgradeTable;

    /// <summary>
    /// Rects that cover the whole screen (backgrounds, fades); they are resized with the resolution.
    /// </summary>
    public List<RectTransform> fullscreenRects = new List<RectTransform>();

    public static bool IsInMission()
    {
        return isInMission;
    }

    /// <summary>
    /// Sizes every full-screen rect to the new resolution.
    /// </summary>
    public void OnResolutionChanged(int width, int height)
    {
        foreach (RectTransform rectTransform in fullscreenRects)
        {
            rectTransform.sizeDelta = new Vector2(width, height);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // The main menu only runs between jobs.
        isInMission = false;
    }
}
