/*
 * Stand-in for Unity's UI (UnityEngine.UI): Text, Image and Button hold their values and draw
 * nothing. Written for this project; not the real engine.
 */
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            event Action calls;

            public void AddListener(Action call) => calls += call;
            public void Invoke() => calls?.Invoke();
        }
    }
}
