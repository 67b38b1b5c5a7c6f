// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A shader, known only by name.</summary>
    public class Shader : Object
    {
        private Shader()
        {
        }
    }
}
