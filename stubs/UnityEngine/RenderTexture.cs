// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A texture a camera renders into. Nothing renders here; it only tracks whether it is created.</summary>
    public class RenderTexture : Texture
    {
        private bool m_Created;

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
        }

        public int depth { get; set; }

        public bool Create()
        {
            m_Created = true;
            return true;
        }

        public bool IsCreated() => m_Created;

        /// <summary>Frees the texture's (GPU) memory; it is created again on next use.</summary>
        public void Release()
        {
            m_Created = false;
        }
    }
}
