// Stand-in for the engine's UI: Text, Image and Button (UnityEngine.UI), the button's event
// (UnityEngine.Events), and the UI Extensions namespace that one script imports.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    // Listeners bound to a component's method (a method group, with the argument the inspector
    // would set) follow the copy when the object is instantiated.
    public class UnityEvent
    {
        internal List<KeyValuePair<Delegate, object>> calls = new List<KeyValuePair<Delegate, object>>();
        public void AddListener(Action call) { calls.Add(new KeyValuePair<Delegate, object>(call, null)); }
        public void AddListener<T>(Action<T> call, T argument) { calls.Add(new KeyValuePair<Delegate, object>(call, argument)); }

        public void Invoke()
        {
            foreach (var call in calls.ToArray())
                call.Key.DynamicInvoke(call.Key.Method.GetParameters().Length == 0 ? null : new[] { call.Value });
        }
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
