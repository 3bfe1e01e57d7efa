// Stand-in for Unity's Android bridge and handheld calls: there is no Java VM and no device; calls do nothing and answer default values,
// except that a class's static object (the player's currentActivity) is an object of its own, whose calls are logged (the SDK's side).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { ClassName = className; }
        internal string ClassName { get; }
        public void Call(string methodName, params object[] args) { Debug.Log("Android: " + ClassName + "." + methodName + "(" + string.Join(", ", args) + ")"); }
        public T Call<T>(string methodName, params object[] args) => default;
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public T Get<T>(string fieldName) => default;
        public void Set<T>(string fieldName, T val) { }
        public void Dispose() { }
        public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(ClassName + "." + fieldName) : default;
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
    public static class AndroidJNI
    {
        public static int AttachCurrentThread() => 0;
        public static int DetachCurrentThread() => 0;
    }

    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path) => false;
        public static bool PlayFullScreenMovie(string path, Color bgColor) => false;
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => false;
    }
}

namespace UnityEngine.Events { internal static class NamespaceMarker { } }
namespace UnityEngine.UI { internal static class NamespaceMarker { } }
namespace UnityEngine.EventSystems { internal static class NamespaceMarker { } }
