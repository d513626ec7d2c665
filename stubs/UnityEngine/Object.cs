// A stand-in for the Unity engine: the base Object, with Instantiate, Destroy and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string m_name = "";

        // A component shares its GameObject's name.
        internal virtual Object NameHolder => this;

        public string name
        {
            get => NameHolder.m_name;
            set => NameHolder.m_name = value;
        }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = (Object)((Object)original).MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map, 0);
            }
            clone.name = source.name + "(Clone)";
            if (parent != null)
                clone.transform.SetParent(parent, false);
            else if (clone.activeInHierarchy)
                Engine.Awaken(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name);
            clone.activeSelfRaw = source.activeSelf;
            map[source] = clone;
            var st = (RectTransform)source.transform;
            var ct = (RectTransform)clone.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition;
            ct.localEulerAngles = st.localEulerAngles;
            ct.localScale = st.localScale;
            ct.sizeDelta = st.sizeDelta;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                    continue;
                var nc = (Component)Activator.CreateInstance(c.GetType());
                clone.Attach(nc, false);
                map[c] = nc;
            }
            foreach (Transform child in st.children)
                CloneTree(child.gameObject, map).transform.Attach(ct);
            return clone;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        continue;
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(UnityEventBase).IsAssignableFrom(f.FieldType)
                        || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || depth > 10)
                return value;
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type type = value.GetType();
            if (value is Array array && type.GetArrayRank() == 1)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                    copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            // A plain [Serializable] class is serialized by value in Unity, so the clone gets its own copy.
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false)
                && !(type.Namespace ?? "").StartsWith("System")
                && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Destruction is immediate here, while Unity delays Destroy until after the current Update
        /// loop, and no OnDisable or OnDestroy message is sent.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj))
                return;
            if (obj is GameObject go)
            {
                go.transform.Detach();
                DestroyTree(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
                return;
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
            Engine.DropCoroutines();
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
                DestroyTree(child.gameObject);
            foreach (Component c in go.components)
                c.destroyed = true;
            go.destroyed = true;
        }

        /// <summary>
        /// Unity moves the root into a separate DontDestroyOnLoad scene; here the root only gets a
        /// flag that LoadPending checks.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!IsNull(go))
                go.transform.Root.gameObject.keep = true;
        }
    }
}
