// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>
    /// Draws its object with materials (nothing is drawn here). As in Unity, <see cref="material"/>
    /// and <see cref="materials"/> give this renderer its own copies ("X (Instance)") on first use,
    /// while <see cref="sharedMaterial"/> and <see cref="sharedMaterials"/> are the assets themselves.
    /// </summary>
    public class Renderer : Component
    {
        [SerializeField]
        private Material[] m_Materials = new Material[0];

        private bool m_MaterialsInstanced;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                Material[] copy = (Material[])m_Materials.Clone();
                if (copy.Length == 0)
                {
                    copy = new Material[1];
                }
                copy[0] = value;
                m_Materials = copy;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
        }

        /// <summary>This renderer's own copy of its first material; setting it replaces the first material.</summary>
        public Material material
        {
            get
            {
                InstanceMaterials();
                return m_Materials.Length > 0 ? m_Materials[0] : null;
            }
            set
            {
                sharedMaterial = value;
            }
        }

        /// <summary>This renderer's own copies of its materials, as a new array; set the whole array to change them.</summary>
        public Material[] materials
        {
            get
            {
                InstanceMaterials();
                return (Material[])m_Materials.Clone();
            }
            set
            {
                sharedMaterials = value;
            }
        }

        private void InstanceMaterials()
        {
            if (m_MaterialsInstanced)
            {
                return;
            }
            Material[] copies = new Material[m_Materials.Length];
            for (int i = 0; i < m_Materials.Length; i++)
            {
                Material source = m_Materials[i];
                if (source != null)
                {
                    copies[i] = new Material(source);
                    copies[i].name = source.name + " (Instance)";
                }
            }
            m_Materials = copies;
            m_MaterialsInstanced = true;
        }
    }
}
