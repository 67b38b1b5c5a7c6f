// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A camera; nothing renders, it only keeps its settings.</summary>
    public class Camera : Behaviour
    {
        [SerializeField]
        private RenderTexture m_TargetTexture;

        /// <summary>The texture it renders into, or null for the screen.</summary>
        public RenderTexture targetTexture
        {
            get { return m_TargetTexture; }
            set { m_TargetTexture = value; }
        }
    }
}
