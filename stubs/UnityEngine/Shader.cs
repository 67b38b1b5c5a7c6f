// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A shader, known only by name.</summary>
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shadersByName = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        /// <summary>The shader with that name; the same object for the same name.</summary>
        public static Shader Find(string name)
        {
            Shader shader;
            if (!shadersByName.TryGetValue(name, out shader) || shader == null)
            {
                shader = new Shader();
                shader.name = name;
                shadersByName[name] = shader;
            }
            return shader;
        }
    }
}
