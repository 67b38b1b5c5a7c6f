using UnityEngine;

/// <summary>
/// Sets the mouse cursor image from the cursor type and the stored cursor size and mode.
/// </summary>
public static class MouseCursors
{
    public static CursorType cursorType { get; private set; } = CursorType.Generic;

    /// <summary>
    /// Stores the mode and shows the cursor in it. Hardware lets the system draw the cursor where
    /// it can; Software always draws it in the game.
    /// </summary>
    public static void SetCursorMode(ForcedCursorMode forcedCursorMode)
    {
        Singleton<LocalSettings>.instance.SetCursorMode((int)forcedCursorMode);
        UpdateMouseIcon(cursorType);
    }

    /// <summary>
    /// Shows the given cursor in the stored mode at the stored size (1 to 6; unset means 3). A
    /// hardware cursor is at most Medium (3), as the settings screen allows.
    /// </summary>
    public static void UpdateMouseIcon(CursorType newCursorType)
    {
        cursorType = newCursorType;

        ForcedCursorMode cursorMode = (ForcedCursorMode)Singleton<LocalSettings>.instance.localSettingsData.cursorMode;
        int cursorSize = Singleton<LocalSettings>.instance.localSettingsData.cursorSize;
        if (cursorSize < 1 || cursorSize > 6)
        {
            cursorSize = 3;
        }

        if (cursorMode == ForcedCursorMode.Hardware && cursorSize > 3)
        {
            cursorSize = 3;
        }

        CursorTypeTexture cursorTypeTexture = new CursorTypeTexture(newCursorType);
        Texture2D cursorTexture = cursorTypeTexture.GetCursorTexture(cursorSize);
        Vector2 cursorHotspot = cursorTexture != null ? cursorTypeTexture.GetCursorHotspot(cursorSize) : Vector2.zero;

        Cursor.SetCursor(cursorTexture, cursorHotspot, cursorMode == ForcedCursorMode.Software ? CursorMode.ForceSoftware : CursorMode.Auto);
    }
}
