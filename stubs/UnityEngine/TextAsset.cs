// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System.Text;

namespace UnityEngine
{
    /// <summary>A text or binary file from Resources.</summary>
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public string text => Encoding.UTF8.GetString(m_Bytes);

        public override string ToString() => text;
    }
}
