// Stand-in for the Unity engine (UnityEngine.UI); not part of the game.
namespace UnityEngine.UI
{
    /// <summary>A sprite shown in the UI.</summary>
    public class Image : MaskableGraphic
    {
        [SerializeField]
        private Sprite m_Sprite;

        [SerializeField]
        private bool m_PreserveAspect;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set { m_PreserveAspect = value; }
        }

        /// <summary>
        /// Sizes the RectTransform to the sprite's rect in pixels (one UI unit per pixel, Unity's
        /// default); does nothing without a sprite.
        /// </summary>
        public virtual void SetNativeSize()
        {
            if (m_Sprite == null || rectTransform == null)
            {
                return;
            }
            rectTransform.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
        }
    }
}
