// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A material: a name, a shader, a main colour and texture. Nothing renders.</summary>
    public class Material : Object
    {
        [SerializeField] private Shader m_Shader;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private Texture m_MainTexture;

        public Material(Shader shader)
        {
            m_Shader = shader;
        }

        /// <summary>A copy of another material (same name, shader, colour and texture).</summary>
        public Material(Material source)
        {
            name = source.name;
            m_Shader = source.m_Shader;
            m_Color = source.m_Color;
            m_MainTexture = source.m_MainTexture;
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
