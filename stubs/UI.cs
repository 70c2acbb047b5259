// Stand-in for Unity's UI (UnityEngine.UI): Text, Image, Button and the layout types, as data holders; a
// Button is pressed by the host, which invokes its onClick.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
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
    }

    public class LayoutElement : Behaviour { }
}
