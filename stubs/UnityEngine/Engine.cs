// A stand-in for the Unity engine: the frame loop the host drives (Engine), Time, Screen, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The stand-in's own API for the host program; Unity has no such class.
    public static class Engine
    {
        public static TextWriter log = Console.Out;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<string> buildScenes = new List<string>();
        internal static int frameCount;
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        public static void SetBuildScenes(params string[] names)
        {
            buildScenes.Clear();
            buildScenes.AddRange(names);
        }

        public static IEnumerable<GameObject> AllObjects()
        {
            var all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
                AddTree(root, all);
            return all;
        }

        static void AddTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children)
                AddTree(child.gameObject, all);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var all = new List<MonoBehaviour>();
            foreach (GameObject go in AllObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b)
                        all.Add(b);
                }
            }
            return all;
        }

        /// <summary>
        /// A frame here runs only Start, Update and coroutines; Unity also sends FixedUpdate,
        /// LateUpdate, OnEnable and OnDisable, none of which this stub ever calls.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.exact += Time.deltaTime;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.awoken && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine)
                        b.StartCoroutine(routine);
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started && b.isActiveAndEnabled)
                    Call(b, "Update");
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                    co.done = true;
                else if (frameCount >= co.resumeFrame && Time.exact + 1e-5 >= co.resumeTime)
                    Step(co);
            }
            coroutines.RemoveAll(co => co.done);
            SceneManager.LoadPending();
        }

        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
                Object.Destroy(root);
            roots.Clear();
            coroutines.Clear();
            buildScenes.Clear();
            SceneManager.Clear();
            PlayerPrefs.DeleteAll();
            AndroidJavaObject.calls.Clear();
            frameCount = 0;
            Time.exact = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Screen.width = 1920;
            Screen.height = 1080;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
        }

        // Awake for every component not yet awoken in an object that just became active, parents first.
        internal static void Awaken(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy)
                    return;
                if (c is MonoBehaviour b && !b.awoken && !b.destroyed)
                    Awake(b);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                    Awaken(child.gameObject);
            }
        }

        // Runs a coroutine to its next yield and notes when it resumes.
        internal static void Step(Coroutine co)
        {
            if (!co.routine.MoveNext())
            {
                co.done = true;
                return;
            }
            co.resumeFrame = frameCount + 1;
            co.resumeTime = co.routine.Current is WaitForSeconds wait ? Time.exact + wait.seconds : 0;
        }

        // Unity stops the coroutines of an object that is deactivated or destroyed.
        internal static void DropCoroutines()
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                    co.done = true;
            }
        }

        static object Call(MonoBehaviour b, string methodName)
        {
            MethodInfo m = FindMessage(b.GetType(), methodName, false);
            return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        // The script's method of that name (any access), the most derived one, as Unity finds it.
        internal static MethodInfo FindMessage(Type type, string methodName, bool allowArgument)
        {
            if (methods.TryGetValue((type, methodName, allowArgument), out MethodInfo found))
                return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name == methodName && m.GetParameters().Length <= (allowArgument ? 1 : 0) && !m.IsGenericMethodDefinition)
                    {
                        if (found == null || m.GetParameters().Length == 0)
                            found = m;
                    }
                }
            }
            methods[(type, methodName, allowArgument)] = found;
            return found;
        }
    }

    public static class Time
    {
        internal static double exact;

        public static float time => (float)exact;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Unity's Screen.width and Screen.height can only be read; here both can be set.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Unity reports the device's real reachability and this property cannot be set there; here
        /// it is a plain value that Reset puts back to the local-network case.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.log.WriteLine(message ?? "Null");

        public static void LogWarning(object message) => Engine.log.WriteLine("Warning: " + (message ?? "Null"));

        public static void LogError(object message) => Engine.log.WriteLine("Error: " + (message ?? "Null"));
    }
}
