// Stand-in for the Unity engine: only the UnityEngine members Telvano.Debugging calls, so it builds and runs outside Unity.
using System;
using System.Linq;

namespace UnityEngine {
    public class ScriptableObject { }

    public class GameObject { }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Unity adds no such prefix; the tests expect this stub's.
        /// </summary>
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Resources {
        // The asset at path is a new instance of the class named as the path's last part, when that class is a T.
        public static T Load<T>(string path) where T : class {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.Name == name && typeof(T).IsAssignableFrom(t));
            return type == null ? null : (T)Activator.CreateInstance(type);
        }
    }
}
