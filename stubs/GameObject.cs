// Stand-in for UnityEngine's GameObject, Component, Behaviour, MonoBehaviour and the coroutine yield types.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, keep;
        bool active = true;
        string objTag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.all.Add(this);
            EngineHost.changed = true;
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get { return active; } internal set { active = value; EngineHost.changed = true; } }
        public string tag { get { return objTag; } set { objTag = value ?? "Untagged"; } }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;
        internal bool InScene => !destroyed && !Root.prefab;

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (InScene && !EngineHost.building && activeInHierarchy) EngineHost.Wake(c);
            return c;
        }

        /// <summary>
        /// Deactivation sends no OnDisable here, unlike Unity; activation sends Awake and OnEnable
        /// as Unity does.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!InScene || EngineHost.building || was == activeInHierarchy) return;
            if (value) EngineHost.Activate(this);
            else EngineHost.Deactivate(this);
        }

        public static GameObject Find(string name)
        {
            return EngineHost.SceneObjects().Find(go => go.name == name);
        }

        /// <summary>
        /// An undefined tag just gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return EngineHost.SceneObjects().Find(go => go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: toggling it sends no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledSent;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var m = EngineHost.FindMethod(GetType(), methodName);
            if (m != null) return StartCoroutine((IEnumerator)m.Invoke(this, null));
            EngineHost.Print("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int resumeFrame;
        internal double resumeAt;
        internal Coroutine waitFor;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
