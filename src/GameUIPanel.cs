using UnityEngine;

/// <summary>
/// The in-mission HUD panel. It keeps the cursor the game is showing, so that a change of cursor
/// size or mode made in the settings screen is applied to that cursor.
/// </summary>
public class GameUIPanel : UIPanel
{
    /// <summary>The cursor the game shows now (set by whatever changes it during the job).</summary>
    public CursorType currentCursorType = CursorType.Generic;

    /// <summary>
    /// Re-applies the current cursor at the size and mode now in the local settings; the settings
    /// screen itself switches to the Generic cursor.
    /// </summary>
    public void OnCursorSizeOrModeUpdated()
    {
        MouseCursors.UpdateMouseIcon(currentCursorType);
    }
}
