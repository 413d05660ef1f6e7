// Stand-in for Unity's UI: Graphic with its color and anchors, Text and Image.
namespace UnityEngine
{
    public class RectTransform
    {
        public Vector2 anchorMin, anchorMax;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public RectTransform rectTransform { get; } = new RectTransform();
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic { }
}
