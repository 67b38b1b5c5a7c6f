using UnityEngine;

/// <summary>
/// The in-mission HUD panel. A change of cursor size or mode made in the settings screen is applied
/// to the cursor the game is showing.
/// </summary>
public class GameUIPanel : UIPanel
{
    /// <summary>
    /// Re-applies the current cursor at the size and mode now in the local settings.
    /// </summary>
    public void OnCursorSizeOrModeUpdated()
    {
        MouseCursors.UpdateMouseIcon(MouseCursors.cursorType);
    }
}
