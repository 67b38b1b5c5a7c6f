// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>
    /// A Transform of the UI with a rectangle: anchors (relative to the parent's rect), pivot and
    /// sizeDelta. anchoredPosition is kept: the pivot's position from the anchor reference point.
    /// localPosition derives from it, so a child follows its parent's rect as in Unity. A new one
    /// is 100x100, anchored and pivoted at the centre.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        [SerializeField] private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_SizeDelta = new Vector2(100f, 100f);
        [SerializeField] private Vector2 m_AnchoredPosition = new Vector2(0f, 0f);

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        public Vector2 anchoredPosition
        {
            get { return m_AnchoredPosition; }
            set { m_AnchoredPosition = value; }
        }

        /// <summary>The anchor reference point plus anchoredPosition (z kept as set).</summary>
        public override Vector3 localPosition
        {
            get
            {
                var r = AnchorReference();
                return new Vector3(r.x + m_AnchoredPosition.x, r.y + m_AnchoredPosition.y, m_LocalPosition.z);
            }
            set
            {
                var r = AnchorReference();
                m_AnchoredPosition = new Vector2(value.x - r.x, value.y - r.y);
                m_LocalPosition = new Vector3(0f, 0f, value.z);
            }
        }

        /// <summary>The rectangle in local space (relative to the pivot): sizeDelta plus the stretch between the anchors.</summary>
        public Rect rect
        {
            get
            {
                var size = m_SizeDelta;
                if (m_Parent is RectTransform p)
                {
                    var pr = p.rect;
                    size = new Vector2(size.x + pr.width * (m_AnchorMax.x - m_AnchorMin.x), size.y + pr.height * (m_AnchorMax.y - m_AnchorMin.y));
                }
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        /// <summary>Where anchoredPosition (0,0) lies in the parent's local space.</summary>
        Vector2 AnchorReference()
        {
            if (!(m_Parent is RectTransform p)) return new Vector2(0f, 0f);
            var pr = p.rect;
            float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
            float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
            return new Vector2(pr.x + pr.width * ax, pr.y + pr.height * ay);
        }
    }
}
