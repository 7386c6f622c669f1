// Stand-in for the Unity engine (not Unity itself): the frame loop, Instantiate, Destroy and the
// script life cycle (Awake, OnEnable, Start, Update, OnDisable, OnDestroy, Invoke).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only: the engine's state and the frame call used by the start and the tests.</summary>
    public static class Engine
    {
        internal class PendingInvoke
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        private class PendingDestroy
        {
            public Object target;
            public float due;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        private static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static int building;

        /// <summary>Stand-in only: advances game time by dt and runs one frame.</summary>
        public static void RunFrame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour mb in list)
            {
                if (mb && mb.isOn && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in list)
                if (mb && mb.isOn && mb.started) Call(mb, "Update");

            List<PendingInvoke> due = invokes.FindAll(i => i.due <= Time.time);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (PendingInvoke i in due)
            {
                // A call that an earlier one cancelled is gone from the list and does not run.
                if (invokes.Remove(i) && i.target) Call(i.target, i.method);
            }

            DG.Tweening.DOTween.Tick(dt);

            foreach (PendingDestroy d in destroys.FindAll(d => d.due <= Time.time))
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
            SceneManagement.SceneManager.EndOfFrame();
            Input.EndOfFrame();
        }

        /// <summary>Stand-in only: drops every object, timer and tween at once, without callbacks.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) MarkDestroyed(root.transform);
            roots.Clear();
            behaviours.Clear();
            invokes.Clear();
            destroys.Clear();
            DG.Tweening.DOTween.Clear();
            SceneManagement.SceneManager.Clear();
            Resources.Clear();
            Time.time = 0f;
        }

        /// <summary>Stand-in only: the root object of that name, active or not; the start's commands reach hidden nodes through it.</summary>
        public static GameObject Root(string name)
        {
            return roots.Find(root => root.name == name && !root.destroyed);
        }

        /// <summary>Stand-in only: runs build with Awake and OnEnable held back until it is done, as a scene load does.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            foreach (GameObject root in roots.ToArray()) Refresh(root);
        }

        internal static bool IsBuiltIn(Type type)
        {
            return type.Assembly == typeof(Engine).Assembly && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
                && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour) && type != typeof(Transform);
        }

        /// <summary>Brings every script under go in line with its object's active state.</summary>
        internal static void Refresh(GameObject go)
        {
            if (building > 0) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) UpdateState(mb);
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void UpdateState(MonoBehaviour mb)
        {
            if (building > 0 || mb.destroyed || mb.gameObject.isAsset) return;
            bool goActive = mb.gameObject.activeInHierarchy;
            if (goActive && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            bool on = goActive && mb.enabled && mb.awoken && !mb.destroyed;
            if (on != mb.isOn)
            {
                mb.isOn = on;
                Call(mb, on ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>Calls a parameterless method by name; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return;
            // A Start or other method that returns IEnumerator is invoked and its enumerator
            // dropped, so its body never runs, unlike Unity, which starts such a method as a
            // coroutine.
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e)
            {
                // The message and the frame that threw, not the whole stack.
                Exception inner = e.InnerException;
                string at = inner.StackTrace == null ? "" : Array.Find(inner.StackTrace.Split('\n'), l => !l.Trim().StartsWith("at System.")) ?? "";
                Console.Error.WriteLine("Exception in " + mb.GetType().Name + "." + name + ": " + inner.GetType().Name + ": " + inner.Message + " " + at.Trim());
            }
        }

        private static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        internal static void RunDestroysNow()
        {
            PendingDestroy[] all = destroys.ToArray();
            destroys.Clear();
            foreach (PendingDestroy d in all) DestroyNow(d.target);
            invokes.RemoveAll(i => !i.target);
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroys.Add(new PendingDestroy { target = obj, due = Time.time + delay });
        }

        private static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            // Destroying a Transform here removes its whole GameObject, whereas Unity refuses to
            // destroy a Transform component and logs an error.
            if (obj is Transform t) go = t.gameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour mb) Disable(mb);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            DisableTree(go.transform);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            else roots.Remove(go);
            MarkDestroyed(go.transform);
        }

        private static void DisableTree(Transform t)
        {
            foreach (Component c in t.gameObject.components.ToArray())
                if (c is MonoBehaviour mb) Disable(mb);
            foreach (Transform child in t.children.ToArray()) DisableTree(child);
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (mb.isOn)
            {
                mb.isOn = false;
                Call(mb, "OnDisable");
            }
            if (mb.awoken) Call(mb, "OnDestroy");
            behaviours.Remove(mb);
        }

        private static void MarkDestroyed(Transform t)
        {
            t.gameObject.destroyed = true;
            foreach (Component c in t.gameObject.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) behaviours.Remove(mb);
            }
            foreach (Transform child in t.children) MarkDestroyed(child);
        }

        internal static void MakeAsset(GameObject go)
        {
            roots.Remove(go);
            go.isAsset = true;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true)) behaviours.Remove(mb);
        }

        internal static void Collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObject.components)
                if (c is T match && !c.destroyed) found.Add(match);
            foreach (Transform child in t.children)
                if (!child.destroyed) Collect(child, includeInactive, found);
        }

        /// <summary>
        /// Instantiate: copies the object's tree with its components. A script's public fields are
        /// copied, an engine component's fields all; references into the
        /// copied tree point at the copy.
        /// </summary>
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<(Component, Component)> pairs = new List<(Component, Component)>();
            GameObject copy;
            building++;
            try
            {
                copy = CopyTree(source, null, map, pairs);
                copy.name = source.name + "(Clone)";
                foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
            }
            finally { building--; }
            Refresh(copy);
            return original is GameObject ? copy : map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject copy = new GameObject(source.name);
            if (!source.activeSelf) copy.SetActive(false);
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null) copy.transform.SetParent(parent, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component added = copy.AddComponent(c.GetType());
                map[c] = added;
                pairs.Add((c, added));
            }
            foreach (Transform child in source.transform.children)
                if (!child.destroyed) CopyTree(child.gameObject, copy.transform, map, pairs);
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A script's private field is skipped even with [SerializeField], and a public
                    // one is copied even where Unity would not serialize it, such as a
                    // [NonSerialized] field or a Dictionary; Unity's Instantiate copies only
                    // serialized fields.
                    if (!engineType && !f.IsPublic) continue;
                    if (f.IsInitOnly) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out Object mapped)) value = mapped;
                    f.SetValue(to, value);
                }
            }
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            to.AfterClone();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Plain writable fields here, whereas Unity's Time.deltaTime and Time.time are read-only
        /// properties.
        /// </summary>
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>Stand-in only: makes go a prefab (out of the scene) that Load returns for path.</summary>
        public static void RegisterPrefab(string path, GameObject go)
        {
            Engine.MakeAsset(go);
            prefabs[path] = go;
        }

        internal static void Clear() { prefabs.Clear(); }

        /// <summary>A registered prefab, else a blank 1x1 image: missing art is a blank placeholder.</summary>
        public static Object Load(string path)
        {
            if (prefabs.TryGetValue(path, out GameObject go)) return go;
            // Unity returns null for a path that holds no resource; this stub returns a new
            // texture instead, so a caller's null check after Load never fires for a non-generic
            // load or a Texture2D one.
            return new Texture2D(1, 1) { name = path };
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
