// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>Graphics quality settings; they only keep what is set (nothing renders).</summary>
    public static class QualitySettings
    {
        /// <summary>Mip levels dropped from every texture: 0 full resolution, 1 half, 2 quarter...</summary>
        public static int masterTextureLimit { get; set; }

        /// <summary>MSAA samples: 0, 2, 4 or 8. Other values are rounded down to one of those.</summary>
        public static int antiAliasing
        {
            get { return s_AntiAliasing; }
            set { s_AntiAliasing = value >= 8 ? 8 : value >= 4 ? 4 : value >= 2 ? 2 : 0; }
        }

        private static int s_AntiAliasing;

        public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
        public static ShadowResolution shadowResolution { get; set; } = ShadowResolution.Medium;
    }
}
