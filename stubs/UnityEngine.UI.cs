// Stand-in for Unity's UI (UnityEngine.UI): text, image and button, only the members the game calls.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Image : Component
    {
        public float fillAmount { get; set; } = 1;
        public Color color { get; set; } = Color.white;
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private Action listeners = () => { };

            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners();
        }
    }
}
