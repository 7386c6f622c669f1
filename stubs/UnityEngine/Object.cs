// Stand-in for the Unity engine (not Unity itself): Object, GameObject, Component, Transform and
// the MonoBehaviour life cycle, just enough for the game's scripts to run. Members marked
// "stand-in only" do not exist in Unity; the start and the tests use them to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // Like Unity, a destroyed object compares equal to null and is false.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull == bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = (T)Engine.Clone(original);
            Transform t = clone is GameObject go ? go.transform : ((Component)(Object)clone).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        /// <summary>Removes the object at the end of this frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!obj) return;
            Engine.QueueDestroy(obj, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        private bool active = true;
        private readonly Transform trans;

        public int layer;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            trans = new Transform();
            trans.gameObject = this;
            components.Add(trans);
            Engine.roots.Add(this);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed) return false;
                Transform p = trans.parent;
                if (p == null) return !isAsset;
                return p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            active = value;
            Engine.Refresh(this);
        }

        /// <summary>
        /// The attached T. A missing engine component (Text, Image, Animator...) is added blank, since
        /// no scene file describes the nodes; a missing game script gives null, as in Unity.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            if (Engine.IsBuiltIn(typeof(T))) return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) { component = found; return true; }
            component = default(T);
            return false;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Engine.Collect(trans, includeInactive, found);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Engine.behaviours.Add(mb);
                Engine.UpdateState(mb);
            }
            return c;
        }

        /// <summary>Calls the named method on every script of this object, as Unity's SendMessage does.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && mb) Engine.Call(mb, methodName);
        }

        /// <summary>The active object at path, as in Unity: an inactive one is not found.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            GameObject root = Engine.Root(parts[0]);
            if (root == null) return null;
            GameObject go = parts.Length == 1 ? root : root.transform.Find(parts[1]).gameObject;
            return go.activeInHierarchy ? go : null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool TryGetComponent<T>(out T component) { return gameObject.TryGetComponent(out component); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        /// <summary>Called on the copy after Instantiate has copied the fields.</summary>
        internal virtual void AfterClone() { }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb) Engine.UpdateState(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, isOn;

        /// <summary>Calls the named method after delay seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.PendingInvoke { target = this, method = methodName, due = Time.time + time });
        }

        /// <summary>Drops this script's pending calls of the named method.</summary>
        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return parentTransform; } }

        // No rotation or scale maths: a world position is the sum of the local positions above it.
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.roots.Add(gameObject);
            if (worldPositionStays) position = world;
            Engine.Refresh(gameObject);
        }

        /// <summary>
        /// The child at the "a/b/c" path. Since no scene file describes the nodes, each missing node on
        /// the way is created blank and active.
        /// </summary>
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in cur.children)
                    if (child.name == part && !child.destroyed) { next = child; break; }
                if (next == null)
                {
                    GameObject go = new GameObject(part);
                    go.transform.SetParent(cur, false);
                    next = go.transform;
                }
                cur = next;
            }
            return cur;
        }

        public IEnumerator GetEnumerator()
        {
            // A copy, so a loop may destroy or add children as it goes.
            return children.FindAll(c => !c.destroyed).GetEnumerator();
        }
    }
}
