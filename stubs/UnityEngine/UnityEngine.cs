// A plain stand-in for the Unity engine, which is not available here: only what the scripts and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static readonly Vector3 up = new(0, 1, 0), forward = new(0, 0, 1), back = new(0, 0, -1), left = new(-1, 0, 0), right = new(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    internal float sqrMagnitudeOnGround => x * x + z * z; // colliders stand as columns
}

public struct Quaternion // keeps the Euler angles it was made from
{
    public Vector3 eulerAngles;
    public static readonly Quaternion identity;
    public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new(x, y, z) };
    /// <summary>
    /// Composing here just adds the Euler angles, unlike Unity, where a quaternion product is not
    /// in general the sum of the angles.
    /// </summary>
    public static Quaternion operator *(Quaternion a, Quaternion b) => new() { eulerAngles = a.eulerAngles + b.eulerAngles };
}

public class Object
{
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var source = GameObjectOf(original);
        var clone = new GameObject { tag = source.tag, layer = source.layer, transform = new() { position = position, rotation = rotation } };
        foreach (var c in source.components) clone.Add((Component)c.MemberwiseClone()); // a prefab's fields, copied
        Engine.scene.Add(clone);
        return (T)(original is Component o ? clone.components[source.components.IndexOf(o)] : (Object)clone);
    }

    /// <summary>
    /// The object leaves the scene at once, unlike Unity, which delays destruction until after the
    /// current Update loop.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove(GameObjectOf(obj));
    static GameObject GameObjectOf(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public Transform transform = new();
    internal bool active = true;
    internal List<Component> components = new();

    public void SetActive(bool value) => active = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    internal Component Add(Component c) { c.gameObject = this; components.Add(c); return c; }
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.active && g.tag == tag).ToArray();

    public void SendMessage(string name, object value = null)
    {
        foreach (var c in components)
        {
            var m = c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            m?.Invoke(c, value == null ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }
public class Collider : Component { }
public class Collider2D : Component { }

public class Animator : Component
{
    Dictionary<int, bool> parameters = new();
    /// <summary>
    /// string.GetHashCode can differ between runs in .NET but stays consistent within one run,
    /// unlike Unity, whose hash is stable.
    /// </summary>
    public static int StringToHash(string name) => name.GetHashCode();
    public void SetBool(int id, bool value) => parameters[id] = value;
    public void SetTrigger(int id) => parameters[id] = true;
    public bool GetBool(string name) => parameters.GetValueOrDefault(StringToHash(name));
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;
    public void Translate(Vector3 translation) => position += translation;
    public void SetParent(Transform p) => parent = p;
}

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time { public static float deltaTime; }

public enum KeyCode { W, A, S, D, F, Escape }

public static class Input // what the host sets down for this frame
{
    public static HashSet<KeyCode> keys = new();
    public static bool click;
    public static bool GetKey(KeyCode key) => keys.Contains(key);
    /// <summary>
    /// This is true on every frame the key is held, unlike Unity, where only the frame the key goes
    /// down counts.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    public static bool GetMouseButtonDown(int button) => button == 0 && click;
}

public static class Application { public static bool quitting; public static void Quit() => quitting = true; }

public static class LayerMask
{
    public static string[] layers = { "Default" };
    public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
}

public static class Physics2D
{
    internal static HashSet<(int, int)> ignored = new();
    public static void IgnoreLayerCollision(int layer1, int layer2) { ignored.Add((layer1, layer2)); ignored.Add((layer2, layer1)); }
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Engine // the host's side: the scene, its layout and the frame
{
    public static List<GameObject> scene = new();
    public static Action<string> layOut;

    public static void Frame()
    {
        foreach (var g in scene.ToArray()) if (g.active) g.SendMessage("Update");
        foreach (var (a, b) in scene.SelectMany((a, i) => scene.Skip(i + 1).Where(b => (a.transform.position - b.transform.position).sqrMagnitudeOnGround < 1
            && !Physics2D.ignored.Contains((a.layer, b.layer))).Select(b => (a, b))).ToList())
        {
            Touch<Collider>(a, b, "OnTriggerEnter");
            Touch<Collider2D>(a, b, "OnTriggerEnter2D");
        }
    }

    static void Touch<T>(GameObject a, GameObject b, string message) where T : Component
    {
        T ca = a.GetComponent<T>(), cb = b.GetComponent<T>();
        if (ca != null && cb != null) { a.SendMessage(message, cb); b.SendMessage(message, ca); }
    }
}
}

namespace UnityEngine.SceneManagement
{
public struct Scene { public string name; }

public static class SceneManager
{
    static Scene active;
    public static Scene GetActiveScene() => active;

    /// <summary>
    /// Loading finishes inside this call, unlike Unity, where a newly loaded scene takes over at
    /// the next frame.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        Engine.scene.Clear();
        active.name = sceneName;
        Engine.layOut(sceneName);
        foreach (var message in new[] { "Awake", "Start" })
            foreach (var g in Engine.scene.ToArray()) g.SendMessage(message);
    }
}
}
