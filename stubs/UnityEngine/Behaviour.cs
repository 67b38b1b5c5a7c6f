// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A component that can be enabled or disabled; a MonoBehaviour gets OnEnable/OnDisable on changes.</summary>
    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && (object)m_GameObject != null) Engine.RefreshEnabled(mb);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && (object)m_GameObject != null && m_GameObject.activeInHierarchy; }
        }
    }
}
