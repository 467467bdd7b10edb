// Stand-in for the Unity engine (UnityEngine): not the engine, only the members the
// game's scripts call, behaving as Unity does where the game depends on it, and the few a host needs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    public static void DontDestroyOnLoad(Object target)
    {
        ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        // Searches the components of every object in the scene list, inactive ones included, and
        // returns the one added first. Unity's FindObjectOfType skips inactive objects by default.
        return GameObject.scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool kept;
    bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        scene.Add(this);
    }

    public GameObject gameObject { get { return this; } }
    public Transform transform { get { return GetComponent<Transform>(); } }
    public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
    public void SetActive(bool value) { active = value; }
    public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    // The newest active object of that name.
    public static GameObject Find(string name) { return scene.LastOrDefault(g => g.name == name && g.activeInHierarchy); }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

    public T GetComponentInChildren<T>() where T : Component
    {
        return GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }
}

public class MonoBehaviour : Component
{
    internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
    internal bool started;

    public static void print(object message) { System.Console.WriteLine(message); }
    public void Invoke(string methodName, float time) { invokes.Add((this, methodName, Time.time + time)); }

    internal void Call(string method)
    {
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }
}

public class Transform : Component
{
    internal List<Transform> children = new List<Transform>();
    Transform parentTransform;
    public Vector3 position;
    /// <summary>
    /// Setting a parent only adds this transform to the new parent's children and never removes it
    /// from the old one, and a null parent throws. In Unity, reparenting moves the transform and
    /// null detaches it.
    /// </summary>
    public Transform parent { get { return parentTransform; } set { parentTransform = value; value.children.Add(this); } }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color blue { get { return new Color(0, 0, 1, 1); } }
}

public class Sprite : Object { }

public class Animator : Component
{
    Dictionary<string, bool> bools = new Dictionary<string, bool>();
    public void SetBool(string name, bool value) { bools[name] = value; }
    public bool GetBool(string name) { return bools.GetValueOrDefault(name); }
}

public class AudioSource : Component
{
    public bool loop;
    public bool isPlaying { get; private set; }
    public void Play() { isPlaying = true; }
    public void Stop() { isPlaying = false; }
}

public static class PlayerPrefs
{
    /// <summary>
    /// Prefs live in memory for this run only, while Unity saves them between runs.
    /// </summary>
    static Dictionary<string, object> prefs = new Dictionary<string, object>();
    public static void SetInt(string key, int value) { prefs[key] = value; }
    public static void SetString(string key, string value) { prefs[key] = value; }
    public static int GetInt(string key) { return prefs.GetValueOrDefault(key) is int value ? value : 0; }
    public static string GetString(string key) { return prefs.GetValueOrDefault(key) as string ?? ""; }
    public static bool HasKey(string key) { return prefs.ContainsKey(key); }
    public static void DeleteAll() { prefs.Clear(); }
}

public static class Application
{
    static string asked;
    public static string loadedLevelName { get; private set; }
    // The stand-in's own: set once the game has asked to quit.
    public static bool hasQuit { get; private set; }
    public static void LoadLevel(string name) { asked = name; }
    /// <summary>
    /// Only sets hasQuit, whereas Unity closes the running player.
    /// </summary>
    public static void Quit() { hasQuit = true; }

    // The stand-in's own: loads the scene asked for, as Unity does at the end of a frame. Objects
    // not kept by DontDestroyOnLoad go, with their pending Invokes. Returns the scene, or null.
    public static string Load()
    {
        string name = asked;
        if (name == null) return null;
        asked = null;
        loadedLevelName = name;
        GameObject.scene.RemoveAll(g => !g.kept);
        MonoBehaviour.invokes.RemoveAll(i => !GameObject.scene.Contains(i.target.gameObject));
        return name;
    }
}

public static class Time
{
    public static float deltaTime, time;

    // The stand-in's own: plays one frame of game time: Start once for new behaviours, Update on
    // active objects, then the Invokes that have come due. Keys held are let go after it.
    public static void Frame(float seconds)
    {
        deltaTime = seconds;
        time += seconds;
        List<MonoBehaviour> live = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        foreach (MonoBehaviour behaviour in live) behaviour.Call("Update");
        foreach (var due in MonoBehaviour.invokes.Where(i => i.due <= time).ToList())
        {
            MonoBehaviour.invokes.Remove(due);
            due.target.Call(due.method);
        }
        Input.held.Clear();
    }
}

public enum KeyCode { Escape }

public static class Input
{
    internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
    public static bool GetKey(KeyCode key) { return held.Contains(key); }
    // The stand-in's own: holds the key down through the next frame.
    public static void Hold(KeyCode key) { held.Add(key); }
}

public static class Random
{
    static System.Random random = new System.Random();
    public static int Range(int min, int max) { return random.Next(min, max); }
}
