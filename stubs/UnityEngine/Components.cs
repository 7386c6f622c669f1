// Stand-in for the Unity engine (not Unity itself): the built-in components the scripts touch.
// They hold their values and draw nothing; the start's `show` command prints them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged "MainCamera", as in Unity.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject root in Engine.roots)
                    foreach (Camera c in root.GetComponentsInChildren<Camera>())
                        if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        /// <summary>Stand-in only: the state that GetCurrentAnimatorStateInfo reports ("" = none).</summary>
        public string state = "";
        /// <summary>Stand-in only: the last trigger set.</summary>
        public string lastTrigger = "";
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) { lastTrigger = name; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }

        internal override void AfterClone() { bools = new Dictionary<string, bool>(bools); }
    }

    public struct AnimatorStateInfo
    {
        private readonly string stateName;
        public AnimatorStateInfo(string stateName) { this.stateName = stateName; }
        public bool IsName(string name) { return stateName == name; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        private float min = 0f, max = 1f, current;

        // Like Unity, the value stays within minValue..maxValue.
        public float value { get { return current; } set { current = Mathf.Clamp(value, min, max); } }
        public float minValue { get { return min; } set { min = value; current = Mathf.Clamp(current, min, max); } }
        public float maxValue { get { return max; } set { max = value; current = Mathf.Clamp(current, min, max); } }
    }
}
