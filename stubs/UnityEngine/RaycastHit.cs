// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>What a physics raycast hit; filled in by the colliders' Raycast.</summary>
    public struct RaycastHit
    {
        internal Collider m_Collider;

        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }

        public Collider collider => m_Collider;
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
        /// <summary>The rigidbody the hit collider belongs to (on its object or a parent), or null.</summary>
        public Rigidbody rigidbody => m_Collider != null ? m_Collider.GetComponentInParent<Rigidbody>() : null;
    }
}
