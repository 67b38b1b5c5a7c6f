// Stand-in for the Unity engine (UnityEngine.UI); not part of the game.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A scroll view. Nothing is laid out here, so the scroll position is kept as a plain value
    /// (0 = bottom, 1 = top); it starts at the top, where Unity shows fresh content.
    /// </summary>
    public class ScrollRect : UIBehaviour
    {
        [SerializeField]
        private float m_VerticalNormalizedPosition = 1f;

        public float verticalNormalizedPosition
        {
            get { return m_VerticalNormalizedPosition; }
            set { m_VerticalNormalizedPosition = value; }
        }
    }
}
