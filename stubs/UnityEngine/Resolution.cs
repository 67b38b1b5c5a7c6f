// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>A screen mode: size in pixels and refresh rate.</summary>
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }

        public override string ToString() => string.Format("{0} x {1} @ {2}Hz", width, height, refreshRate);
    }
}
