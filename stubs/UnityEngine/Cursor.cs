// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>
    /// The mouse cursor. Nothing is drawn; the stand-in-only <see cref="texture"/>, <see cref="hotspot"/>
    /// and <see cref="cursorMode"/> report what SetCursor was last given.
    /// </summary>
    public static class Cursor
    {
        /// <summary>Stand-in only: the texture last set, or null for the system cursor.</summary>
        public static Texture2D texture { get; private set; }
        /// <summary>Stand-in only: the hotspot last set.</summary>
        public static Vector2 hotspot { get; private set; }
        /// <summary>Stand-in only: the mode last set.</summary>
        public static CursorMode cursorMode { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
            Cursor.hotspot = hotspot;
            Cursor.cursorMode = cursorMode;
        }
    }
}
