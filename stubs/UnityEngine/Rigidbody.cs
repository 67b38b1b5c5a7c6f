// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>
    /// Marks a body for physics: colliders on its object and below belong to it, and trigger
    /// messages need one. Nothing is simulated (no gravity or forces).
    /// </summary>
    public class Rigidbody : Component
    {
        [SerializeField] private bool m_IsKinematic;

        public bool isKinematic
        {
            get { return m_IsKinematic; }
            set { m_IsKinematic = value; }
        }
    }
}
