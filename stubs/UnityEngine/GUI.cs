// Stand-in for Unity's engine, not Unity's code: immediate-mode GUI calls, kept for the host to read
// instead of drawn. A button is pressed when the host's click of the frame lies in its rectangle.
namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image) =>
            Host.Drawn.Add(new Drawing("DrawTexture", position, image, null, null));
        public static void Box(Rect position, string text, GUIStyle style) =>
            Host.Drawn.Add(new Drawing("Box", position, null, style, text));
        public static void Label(Rect position, string text, GUIStyle style) =>
            Host.Drawn.Add(new Drawing("Label", position, null, style, text));
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Host.Drawn.Add(new Drawing("Button", position, null, style, text));
            return Host.click is (float x, float y) && position.Contains(x, y);
        }
    }

    /// <summary>One GUI call of a frame.</summary>
    public record Drawing(string what, Rect rect, Texture texture, GUIStyle style, string text);
}
