// A stand-in for the Android side of the ad, push and billing SDK: calls are recorded and printed, never answered.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static List<string> calls = new List<string>();

        internal AndroidJavaObject()
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(",", args ?? new object[0]) + ")";
            calls.Add(call);
            Engine.log.WriteLine("Android: " + call);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName) => new AndroidJavaObject() is T obj ? obj : default(T);
    }
}
