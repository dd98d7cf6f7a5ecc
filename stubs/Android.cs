// Stand-in for the Android activity behind AndroidJavaClass("com.unity3d.player.UnityPlayer"),
// which holds the ads, store and achievements services: every Call is recorded and logged,
// nothing else happens.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Each call made on the activity, as "Method(arg, ...)", in order.</summary>
        public static readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Engine.Output("activity: " + call);
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }
    }
}
