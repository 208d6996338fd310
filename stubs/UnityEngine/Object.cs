// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour, with the members the game's scripts call. The frame loop lives in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Object, GameObject and component classes that keep their state in fields and call into
    /// Engine for creation, destruction, activation, invokes and coroutines. A destroyed object
    /// reads as null, and lookups walk component lists and the parent chain.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in the engine.
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        /// <summary>
        /// The original is cast to GameObject, so passing a component throws InvalidCastException,
        /// whereas Unity clones the component's object and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Clone((GameObject)(Object)original); }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // The first component of type T on an active object, oldest object first.
        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) return t;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        public Transform transform;
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;     // DontDestroyOnLoad
        internal bool isPrefab; // an asset: never in play, its clones are

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !isPrefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.Register(c);
            Engine.Refresh(this);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() where T : Component { return gameObject.GetComponentInParent<T>(); }
    }

    // A component that receives the engine's messages (Awake, OnEnable, Start, Update, ...).
    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, live, started;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; Engine.UpdateLive(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.calls.RemoveAll(c => c.target == this && c.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Engine.routines.RemoveAll(r => r.routine == routine); }
        public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
