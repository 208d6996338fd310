// Stand-in for the engine's UI: Text, Image and Button (UnityEngine.UI), the button's event
// (UnityEngine.Events), and the UI Extensions namespace that one script imports.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) { listeners.Add(call); }
        public void Invoke() { foreach (Action call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public enum Type { Simple, Filled }
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
        // The pointer down and up entries that an EventTrigger beside the button would hold.
        public Events.UnityEvent onDown = new Events.UnityEvent();
        public Events.UnityEvent onUp = new Events.UnityEvent();
    }
}

namespace UnityEngine.UI.Extensions
{
    // Only the namespace is imported (FXQ_ParticleType); nothing in it is used.
    internal static class Namespace { }
}
