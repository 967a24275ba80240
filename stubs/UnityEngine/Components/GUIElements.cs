// Stand-in of the Unity engine's GUITexture, GUIText, TextMesh and immediate-mode GUI: they keep what the code
// sets and draw nothing. No click ever reaches a GUI button here.
namespace UnityEngine
{
    public sealed class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public sealed class GUIText : Behaviour
    {
        public string text = "";
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
    }
}
