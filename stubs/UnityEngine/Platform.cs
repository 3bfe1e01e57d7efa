// Stand-in for Unity's Android bridge and handheld calls: there is no Java VM and no device; calls do nothing and answer default values.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { ClassName = className; }
        internal string ClassName { get; }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => default;
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public T Get<T>(string fieldName) => default;
        public void Set<T>(string fieldName, T val) { }
        public T GetStatic<T>(string fieldName) => default;
        public void SetStatic<T>(string fieldName, T val) { }
        public IntPtr GetRawObject() => IntPtr.Zero;
        public IntPtr GetRawClass() => IntPtr.Zero;
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
    public class AndroidJavaProxy { public readonly string javaInterface; public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; } }
    public delegate void AndroidJavaRunnable();
    public static class AndroidJNI
    {
        public static int AttachCurrentThread() => 0;
        public static int DetachCurrentThread() => 0;
    }

    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
    public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path) => false;
        public static bool PlayFullScreenMovie(string path, Color bgColor) => false;
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => false;
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) => false;
        public static void Vibrate() { }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    [Serializable]
    public class UnityEvent
    {
        event UnityAction m_calls;
        public void AddListener(UnityAction call) => m_calls += call;
        public void RemoveListener(UnityAction call) => m_calls -= call;
        public void RemoveAllListeners() => m_calls = null;
        public void Invoke() => m_calls?.Invoke();
    }
}

namespace UnityEngine.UI { internal static class NamespaceMarker { } }
namespace UnityEngine.EventSystems { internal static class NamespaceMarker { } }
