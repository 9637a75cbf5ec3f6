// Stand-in for the Unity engine: the UI components, events, and empty placeholders for the
// EventSystems and Advertisements namespaces (Unity Ads is an ad service and is not rebuilt).
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Placeholder: only named by a using line.</summary>
    public class EventSystem { }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Placeholder: only named by a using line.</summary>
    public class Advertisement { }
}
