// A stand-in for the Unity engine: Transform and RectTransform (the hierarchy and local values).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => m_parent;
            set => SetParent(value);
        }

        internal Transform Root
        {
            get
            {
                Transform t = this;
                while (t.m_parent != null)
                    t = t.m_parent;
                return t;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p) => SetParent(p, true);

        // There is no world space here, so worldPositionStays changes nothing.
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == null)
                p = null; // a destroyed parent counts as none
            if (ReferenceEquals(p, m_parent))
                return;
            for (Transform t = p; t != null; t = t.m_parent)
            {
                if (t == this)
                    throw new InvalidOperationException("Cannot parent " + name + " under its own child.");
            }
            Attach(p);
            Engine.DropCoroutines();
            if (gameObject.activeInHierarchy)
                Engine.Awaken(gameObject);
        }

        // Moves this in the hierarchy without running Awake.
        internal void Attach(Transform p)
        {
            bool keep = Root.gameObject.keep;
            Detach();
            m_parent = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            else
            {
                Engine.roots.Add(gameObject);
                gameObject.keep = keep;
            }
        }

        internal void Detach()
        {
            if (m_parent != null)
                m_parent.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            m_parent = null;
        }

        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                    return null;
                current = next;
            }
            return current;
        }

        public int GetSiblingIndex() => m_parent != null ? m_parent.children.IndexOf(this) : Engine.roots.IndexOf(gameObject);

        public void SetAsLastSibling()
        {
            if (m_parent != null)
            {
                m_parent.children.Remove(this);
                m_parent.children.Add(this);
            }
            else if (Engine.roots.Remove(gameObject))
            {
                Engine.roots.Add(gameObject);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        /// <summary>
        /// Unity derives the rect from anchors and pivot; here x and y are always 0 and the size is
        /// sizeDelta alone, which matches Unity only when the anchors coincide and the pivot is at
        /// the lower left.
        /// </summary>
        public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
    }
}
