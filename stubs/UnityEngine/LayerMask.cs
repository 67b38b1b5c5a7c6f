// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A set of layers as bits. Layer names: Unity's built-in ones ("Default" 0, "TransparentFX" 1,
    /// "Ignore Raycast" 2, "Water" 4, "UI" 5); any other name takes the next free index from 8 on
    /// first use (the project's layer settings are not read).
    /// </summary>
    public struct LayerMask
    {
        static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            s_Names[0] = "Default";
            s_Names[1] = "TransparentFX";
            s_Names[2] = "Ignore Raycast";
            s_Names[4] = "Water";
            s_Names[5] = "UI";
        }

        /// <summary>The layer's index; a new name gets the next free index from 8 (-1 when all are taken or the name is empty).</summary>
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int index = System.Array.IndexOf(s_Names, layerName);
            if (index >= 0) return index;
            for (int i = 8; i < 32; i++)
            {
                if (s_Names[i] == null)
                {
                    s_Names[i] = layerName;
                    return i;
                }
            }
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
