// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A 2D image: an area (rect, in pixels) of a texture.</summary>
    public class Sprite : Object
    {
        [SerializeField] private Texture2D m_Texture;
        [SerializeField] private Rect m_Rect;

        private Sprite()
        {
        }

        public Texture2D texture => m_Texture;
        public Rect rect => m_Rect;

        /// <param name="pivot">Relative to the rect: (0.5, 0.5) is the centre.</param>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.m_Texture = texture;
            sprite.m_Rect = rect;
            sprite.name = texture != null ? texture.name : "";
            return sprite;
        }
    }
}
