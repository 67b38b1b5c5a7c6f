// Stand-in for the Unity engine (UnityEngine.UI); not part of the game.
namespace UnityEngine.UI
{
    /// <summary>A graphic that a mask could clip; the base of Text and Image.</summary>
    public abstract class MaskableGraphic : Graphic
    {
    }
}
