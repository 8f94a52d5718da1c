// Part of the stand-in for the Unity engine: the one loaded scene (its name is settable) and the scene events.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public partial struct Scene
    {
        internal static readonly List<string> names = new List<string> { "Launch" };
        readonly int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }
        public int handle { get { return m_Handle; } }
        public string name { get { return IsValid() ? names[m_Handle - 1] : null; } set { if (IsValid()) names[m_Handle - 1] = value; } }
        public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
        public bool IsValid() { return m_Handle > 0 && m_Handle <= names.Count; }
        public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return m_Handle; }
    }

    public partial class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static Scene GetActiveScene() { return new Scene(1); }

        // What the engine does after it has loaded the first scene (called by the start).
        public static void RaiseSceneLoaded(string name)
        {
            Scene s = GetActiveScene();
            s.name = name;
            sceneLoaded?.Invoke(s, LoadSceneMode.Single);
        }
    }
}
