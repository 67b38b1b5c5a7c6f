// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>Renders a mesh; everything it does is in <see cref="Renderer"/>.</summary>
    public class MeshRenderer : Renderer
    {
    }
}
