// Stand-in for Unity's UI (UnityEngine.UI): Text, Image, Button and the layout types, as data holders; a
// Button is pressed by the host, which invokes its onClick.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public float fillAmount = 1;
        public Type type;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
        public Vector2 referenceResolution = new Vector2(1920, 1080);
    }

    public class LayoutElement : Behaviour
    {
        public float preferredWidth = -1, preferredHeight = -1;
    }
}
