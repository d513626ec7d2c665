// A stand-in for the Unity engine: GameObject, the holder of components in the hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfRaw = true;
        internal bool keep;
        readonly RectTransform rectTransform;

        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>
        /// Every object here gets a RectTransform, while Unity gives a new GameObject a plain
        /// Transform, so casting transform to RectTransform always succeeds here.
        /// </summary>
        public GameObject(string name)
        {
            m_name = name;
            rectTransform = new RectTransform();
            Attach(rectTransform, false);
            Engine.roots.Add(this);
        }

        public Transform transform => rectTransform;

        public GameObject gameObject => this;

        public bool activeSelf => activeSelfRaw;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfRaw)
                    return false;
                Transform parent = rectTransform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Only Awake is sent on activation here; Unity also sends OnEnable on activation and
        /// OnDisable on deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelfRaw || destroyed)
                return;
            activeSelfRaw = value;
            if (!value)
                Engine.DropCoroutines();
            else if (activeInHierarchy)
                Engine.Awaken(this);
        }

        internal void Attach(Component c, bool awake)
        {
            c.owner = this;
            components.Add(c);
            if (awake && c is MonoBehaviour b && activeInHierarchy)
                Engine.Awake(b);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            Attach(c, true);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                    return t;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (go.destroyed || (!includeInactive && !go.activeInHierarchy))
                return;
            foreach (Component c in go.components)
            {
                if (c is T t)
                    found.Add(t);
            }
            foreach (Transform child in go.rectTransform.children)
                Collect(child.gameObject, includeInactive, found);
        }

        /// <summary>
        /// The name is compared whole; Unity's GameObject.Find treats a name containing '/' as a
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.AllObjects())
            {
                if (go.m_name == name && go.activeInHierarchy)
                    return go;
            }
            return null;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed)
                    continue;
                MethodInfo m = Engine.FindMessage(c.GetType(), methodName, true);
                if (m == null)
                    continue;
                received = true;
                object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
