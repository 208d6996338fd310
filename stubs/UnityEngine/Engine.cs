// The engine stand-in's own class, for the host and the tests: it registers the scenes, loads
// them, runs frames (messages, physics triggers, Invoke, coroutines, end-of-frame destroys and
// scene loads), passes taps, keys, drags and joystick input on, keeps PlayerPrefs in a file for
// the host, and resets between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 30;
        const double Epsilon = 1e-6;

        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
            public long order;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Call> calls = new List<Call>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static bool building;
        static string pendingScene;
        static long order;

        internal static string sceneName = "";
        internal static int sceneIndex = -1;
        internal static double now;
        internal static int frameCount;
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        internal static Touch? touch;
        static Touch? touchNext;

        /// <summary>Names of the clips played, oldest first.</summary>
        public static readonly List<string> Played = new List<string>();
        /// <summary>Exceptions thrown by messages, Invoke and coroutines, and Invoke calls to missing methods.</summary>
        public static readonly List<string> Errors = new List<string>();

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        /// <summary>Loads a scene at once, as the player starting the game does.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = name;
            EndOfFrame();
        }

        internal static void RequestLoad(string name) { pendingScene = name; }
        internal static void RequestLoad(int index) { pendingScene = scenes[index].Key; }

        /// <summary>Marks an object as an asset: it is never in play, its clones are.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isPrefab = true;
            return go;
        }

        public static void Frame()
        {
            frameCount++;
            // Every frame lasts exactly Step of game time scaled by timeScale, where Unity's
            // deltaTime follows real frame time. For example, a wait of 1 second is 30 frames
            // here.
            Time.deltaTime = Step * Time.timeScale;
            now += Time.deltaTime;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            touch = touchNext;
            touchNext = null;

            foreach (Behaviour b in behaviours.ToArray())
                if (b.live && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // FixedUpdate and the trigger checks run exactly once per frame while time runs, not
            // on Unity's own fixed timestep, which can run them zero or several times in a frame.
            if (Time.timeScale > 0)
            {
                SendAll("FixedUpdate");
                PhysicsStep();
            }
            SendAll("Update");
            RunCalls();
            RunCoroutines();
            EndOfFrame();
            keysDown.Clear();
            touch = null;
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        /// <summary>Taps the active button of that name; false when there is none.</summary>
        public static bool Click(string name) { return Tap(name, b => b.onClick); }
        public static bool Hold(string name) { return Tap(name, b => b.onDown); }
        public static bool Release(string name) { return Tap(name, b => b.onUp); }

        static bool Tap(string name, Func<Button, Events.UnityEvent> handler)
        {
            Button button = objects.Where(go => go.name == name && go.activeInHierarchy)
                .Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled);
            if (button == null) return false;
            if (button.interactable)
            {
                try { handler(button).Invoke(); }
                catch (Exception e) { Report(e is TargetInvocationException ? e.InnerException : e, button.name + " handler"); }
            }
            EndOfFrame();
            Frame();
            return true;
        }

        public static void PressKey(KeyCode key)
        {
            keysPressed.Add(key);
            Frame();
        }

        public static void Drag(float dx)
        {
            touchNext = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, 0) };
            Frame();
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>Every object, parents before their children, in the order they were made.</summary>
        public static IEnumerable<GameObject> Hierarchy()
        {
            var stack = new Stack<Transform>(objects.Where(go => go.transform.parent == null).Select(go => go.transform).Reverse());
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        /// <summary>The parameters set on an animator, as "Door=3 CanWalk=True".</summary>
        public static string Parameters(Animator animator)
        {
            return string.Join(" ", animator.parameters.Select(p => p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        /// <summary>Reads the saved PlayerPrefs, one "type, key, value" line each, tab-separated, as the
        /// engine reads them from disk when the game starts; nothing is read when there is no file.</summary>
        public static void LoadPrefs(string path)
        {
            if (!File.Exists(path)) return;
            foreach (string[] f in File.ReadAllLines(path).Select(line => line.Split('\t', 3)))
                PlayerPrefs.values[f[1]] = f[0] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture)
                    : f[0] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
        }

        public static void SavePrefs(string path)
        {
            File.WriteAllLines(path, PlayerPrefs.values.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
                + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        /// <summary>Clears the scene and the engine's state; objects kept by DontDestroyOnLoad stay.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) DestroyNow(go);
            doomed.Clear();
            pendingScene = null;
            contacts.Clear();
            sceneName = "";
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            Played.Clear();
            Errors.Clear();
            keysPressed.Clear();
            touchNext = null;
            // A fixed seed gives Random the same sequence after every reset, where Unity seeds it
            // differently each run.
            Random.generator = new System.Random(0);
        }

        internal static void Register(Component c)
        {
            if (c is Behaviour b) behaviours.Add(b);
            if (c is Collider col) colliders.Add(col);
        }

        // Awake the first time an object is active, then OnEnable or OnDisable as its state changes.
        internal static void Refresh(GameObject go)
        {
            if (building || go.destroyed) return;
            var list = new List<Behaviour>();
            Collect(go.transform, list);
            foreach (Behaviour b in list)
            {
                if (b.destroyed) continue;
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                UpdateLive(b);
            }
        }

        static void Collect(Transform t, List<Behaviour> list)
        {
            foreach (Component c in t.gameObject.components)
                if (c is Behaviour b) list.Add(b);
            foreach (Transform child in t.children.ToArray()) Collect(child, list);
        }

        internal static void UpdateLive(Behaviour b)
        {
            if (building || b.destroyed || !b.awoken) return;
            bool active = b.gameObject.activeInHierarchy;
            if (!active) routines.RemoveAll(r => r.owner == b);
            bool live = active && b.enabled;
            if (live == b.live) return;
            b.live = live;
            Send(b, live ? "OnEnable" : "OnDisable");
        }

        // A message method is found by name on the class or its base classes, private or public.
        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue(type, out var byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
            if (byName.TryGetValue(name, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return byName[name] = found;
        }

        internal static void Send(Behaviour b, string message, object argument = null)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Report(e.InnerException, b.GetType().Name + "." + message); }
        }

        static void SendAll(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (b.live && b.started) Send(b, message);
        }

        static void Report(Exception e, string where)
        {
            Errors.Add(where + ": " + e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + where + ")");
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat)
        {
            calls.Add(new Call { target = target, method = method, due = now + time, repeat = repeat, order = order++ });
        }

        // Calls due together run in the order they were scheduled.
        static void RunCalls()
        {
            foreach (Call c in calls.Where(c => c.due <= now + Epsilon).OrderBy(c => c.due).ThenBy(c => c.order).ToList())
            {
                if (!calls.Contains(c)) continue;
                if (c.repeat >= 0) c.due += c.repeat;
                else calls.Remove(c);
                if (Method(c.target.GetType(), c.method) == null)
                {
                    Errors.Add("Invoke: " + c.target.GetType().Name + "." + c.method + " is missing");
                    Debug.LogError("Trying to Invoke method: " + c.target.GetType().Name + "." + c.method + " couldn't be called.");
                }
                else Send(c.target, c.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e)
            {
                Report(e, c.owner.GetType().Name + " coroutine");
                more = false;
            }
            if (!more)
            {
                routines.Remove(c);
                return;
            }
            // Any yield other than WaitForSeconds, including a nested coroutine or
            // WaitForEndOfFrame, resumes on the next frame. Unity waits for a nested coroutine to
            // finish and resumes WaitForEndOfFrame later in the same frame.
            c.until = c.routine.Current is WaitForSeconds w ? now + w.seconds : -1;
            c.frame = frameCount + 1;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in routines.ToArray())
                if (routines.Contains(c) && (c.until >= 0 ? now + Epsilon >= c.until : frameCount >= c.frame))
                    Advance(c);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null) doomed.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        // Destroys that are due, then a requested scene load; a load's Awake may destroy more.
        static void EndOfFrame()
        {
            while (true)
            {
                var due = doomed.Where(d => d.Value <= now + Epsilon).ToList();
                foreach (var d in due)
                {
                    doomed.Remove(d);
                    DestroyNow(d.Key);
                }
                if (pendingScene != null)
                {
                    string name = pendingScene;
                    pendingScene = null;
                    LoadNow(name);
                }
                else if (due.Count == 0) return;
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components) Forget(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                Forget(c);
            }
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is Behaviour b)
            {
                b.live = false;
                behaviours.Remove(b);
                calls.RemoveAll(x => x.target == b);
                routines.RemoveAll(r => r.owner == b);
            }
            if (c is Collider col) colliders.Remove(col);
        }

        // Scene names match without regard to case; objects not kept by DontDestroyOnLoad go.
        // No message is sent while the scene is built; then every Awake, then every OnEnable.
        static void LoadNow(string name)
        {
            int index = scenes.FindIndex(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) DestroyNow(go);
            doomed.RemoveAll(d => d.Key.destroyed);
            contacts.Clear();
            sceneName = scenes[index].Key;
            sceneIndex = index;
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            Behaviour[] list = behaviours.ToArray();
            foreach (Behaviour b in list)
                if (!b.destroyed && !b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (Behaviour b in list) UpdateLive(b);
        }

        // Clones an object with its children and components; references inside the copied tree
        // point at the copies, as the engine's Instantiate does.
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(original, null, map);
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, typeof(Component), map);
            building = wasBuilding;
            copy.name = original.name + "(Clone)";
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            Refresh(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)c.ShallowCopy();
                copy.gameObject = go;
                if (copy is Behaviour b) b.awoken = b.live = b.started = false;
                go.components.Add(copy);
                Register(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        // Fields of a copied component, and of the serializable classes it holds, point into the copy.
        static void Remap(object target, Type top, Dictionary<Object, Object> map)
        {
            for (Type t = target.GetType(); t != top; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(target, Remap(f.GetValue(target), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Events.UnityEvent unityEvent) return Remap(unityEvent, map);
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            Type type = value?.GetType();
            if (type == null || !type.IsClass || !type.IsSerializable || value is Delegate || type.Assembly == typeof(object).Assembly) return value;
            object serialized = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            Remap(serialized, typeof(object), map);
            return serialized;
        }

        static Events.UnityEvent Remap(Events.UnityEvent e, Dictionary<Object, Object> map)
        {
            var copy = new Events.UnityEvent();
            foreach (var call in e.calls)
            {
                Delegate d = call.Key;
                if (d.Target is Object o && map.TryGetValue(o, out Object mapped)) d = Delegate.CreateDelegate(d.GetType(), mapped, d.Method);
                copy.calls.Add(new KeyValuePair<Delegate, object>(d, call.Value));
            }
            return copy;
        }

        // Every pair of enabled colliders on active objects, one of them a trigger: Enter when
        // their bounds start to overlap, Stay while they do, Exit when they stop.
        static void PhysicsStep()
        {
            Collider[] live = colliders.Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
            Bounds[] bounds = live.Select(c => c.bounds).ToArray();
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                    if ((live[i].isTrigger || live[j].isTrigger) && live[i].gameObject != live[j].gameObject && bounds[i].Intersects(bounds[j]))
                        touching.Add((live[i], live[j]));
            foreach (var pair in touching) SendPair(pair, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in contacts)
                if (!touching.Contains(pair) && Alive(pair.Item1) && Alive(pair.Item2)) SendPair(pair, "OnTriggerExit");
            contacts = touching;
        }

        static bool Alive(Collider c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }

        static void SendPair((Collider, Collider) pair, string message)
        {
            foreach (Component c in pair.Item1.gameObject.components.ToArray())
                if (c is Behaviour b) Send(b, message, pair.Item2);
            foreach (Component c in pair.Item2.gameObject.components.ToArray())
                if (c is Behaviour b) Send(b, message, pair.Item1);
        }
    }
}
