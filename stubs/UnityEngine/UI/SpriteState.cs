// Stand-in for the Unity engine (UnityEngine.UI); not part of the game.
using System;

namespace UnityEngine.UI
{
    /// <summary>Sprites a Selectable swaps to for its states.</summary>
    [Serializable]
    public struct SpriteState
    {
        [SerializeField]
        private Sprite m_HighlightedSprite;

        public Sprite highlightedSprite
        {
            get { return m_HighlightedSprite; }
            set { m_HighlightedSprite = value; }
        }
    }
}
