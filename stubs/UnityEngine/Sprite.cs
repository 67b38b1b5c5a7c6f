// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A 2D image: an area (rect, in pixels) of a texture.</summary>
    public class Sprite : Object
    {
        [SerializeField] private Texture2D m_Texture;
        [SerializeField] private Rect m_Rect;
        [SerializeField] private Vector2 m_Pivot;

        private Sprite()
        {
        }

        public Texture2D texture => m_Texture;
        public Rect rect => m_Rect;
        /// <summary>The pivot in pixels from the rect's lower-left corner.</summary>
        public Vector2 pivot => m_Pivot;

        /// <param name="pivot">Relative to the rect: (0.5, 0.5) is the centre.</param>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.m_Texture = texture;
            sprite.m_Rect = rect;
            sprite.m_Pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y);
            sprite.name = texture != null ? texture.name : "";
            return sprite;
        }
    }
}
