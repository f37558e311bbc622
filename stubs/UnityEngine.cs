// Stand-in for the Unity engine (UnityEngine), the host that loads the scripts: only the members
// that the scripts and the start (example/) call. It renders, plays and loads nothing; it prints
// one line for each thing it is asked to do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3 { }

    public class AudioClip { public string name; }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour { }

    public class Camera : Behaviour { public static Camera main; }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
            // Unlike Unity, setting null throws here, and the old parent keeps this transform
            // among its children.
            set { parentTransform = value; value.children.Add(this); }
        }

        public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name, public or not, on each component that has one.
        public void SendMessage(string methodName)
        {
            // A name that no component defines is skipped silently, while Unity by default logs a
            // no-receiver error.
            foreach (Component component in components.ToArray())
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(component, null);
        }
    }

    // Keeps the saved values in memory, as text, for this run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void DeleteAll() { values.Clear(); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out string value) ? value : defaultValue;
        /// <summary>
        /// Values are kept as text, so values stored with SetString parse through GetInt and
        /// GetFloat here, whereas Unity keeps types apart and gives the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => float.TryParse(GetString(key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : defaultValue;
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(string name)
        {
            // Unlike Unity, no objects are destroyed, so the current scene stays on screen.
            loadedLevelName = name;
            Debug.Log("LoadLevel " + name);
        }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("PlayClipAtPoint " + clip.name); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
