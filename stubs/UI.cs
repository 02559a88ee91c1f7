// Stand-in for UnityEngine.UI (Button, Text, Image) and UnityEngine.Events.UnityAction: components that keep values and call listeners.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent
        {
            readonly List<UnityAction> listeners = new List<UnityAction>();
            public void AddListener(UnityAction call) { listeners.Add(call); }
            public void RemoveAllListeners() { listeners.Clear(); }
            public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
        /// <summary>
        /// Gets or adds an Image here; Unity's Button.image returns the target graphic as an Image
        /// and adds none.
        /// </summary>
        public Image image => GetComponent<Image>() ?? gameObject.AddComponent<Image>();
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
