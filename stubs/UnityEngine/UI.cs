// Stand-in for the Unity engine (UnityEngine.UI): Text, Image, Slider and Button, keeping the values they are given.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        float _fillAmount = 1f;

        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        float _value;

        // Between the default minValue 0 and maxValue 1.
        public float value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}
