// Stand-in for the Unity engine: only the members that src/adMobManager.cs, the example and the
// tests call.
// There are no scenes, inspector or phone here; what the engine would do is told through Debug.Log.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            Debug.Log("Destroy " + obj.name);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Debug.Log("DontDestroyOnLoad " + target.name);
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            return component;
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }

        // Calls the named method of this script, private ones too, as the engine does.
        public void SendMessage(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            else
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class TooltipAttribute : System.Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    // Kept in memory for the life of the process.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            ints.Remove(key);
        }
    }

    // On a phone this calls the game's Java class; here it only tells which static method it would call.
    public class AndroidJavaClass : System.IDisposable
    {
        string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName)
        {
            Debug.Log(className + "." + methodName + "()");
        }

        // There is no Java reference to release here.
        public void Dispose()
        {
        }
    }
}
