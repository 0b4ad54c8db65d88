// Stand-in for the Unity engine: a plain in-memory scene with the members these scripts call, and
// Engine.Frame as the engine's loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public string name;
    public static implicit operator bool(Object o) => o != null && !o.destroyed;
    public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Time.time + t));

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        // Child objects are not copied here, unlike Unity, which clones the whole hierarchy.
        foreach (var c in original.components.Skip(1)) copy.Attach((Component)c.MemberwiseClone());
        return copy;
    }

    public static T[] FindObjectsOfType<T>() => Engine.objects.SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public string tag = "Untagged";
    public readonly Transform transform;

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

    internal Component Attach(Component c)
    {
        c.gameObject = this;
        c.name = name;
        c.started = false;
        components.Add(c);
        c.Call("Awake");
        c.Call("Main");
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>() => components.OfType<T>()
        .Concat(Engine.objects.Where(g => g.transform.parent == transform).SelectMany(g => g.GetComponentsInChildren<T>())).ToArray();
    /// <summary>
    /// A tag that no object carries just gives null here, unlike Unity, which throws for an
    /// undefined tag.
    /// </summary>
    public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag);

    public void SendMessage(string methodName, object value = null)
    {
        // A message with no receiver passes silently here, where Unity logs an error by default.
        foreach (var c in components.ToList()) c.Call(methodName, value);
    }
}

public class Component : Object
{
    internal bool started;
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

    public void SendMessageUpwards(string methodName, object value)
    {
        for (var t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value);
    }

    // By name, private methods included, as the engine does.
    internal void Call(string method, object arg = null)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
    }
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour { public static void print(object message) => Console.WriteLine(message); }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = new(0, 0, 0, 1);
    public Transform parent;
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(MathF.Pow(a.x - b.x, 2) + MathF.Pow(a.y - b.y, 2) + MathF.Pow(a.z - b.z, 2));
}

public record struct Quaternion(float x, float y, float z, float w);

public static class Random
{
    public static Quaternion rotation
    {
        get
        {
            var q = Enumerable.Range(0, 4).Select(_ => System.Random.Shared.NextSingle() - 0.5f).ToArray();
            var n = MathF.Sqrt(q.Sum(c => c * c));
            return new(q[0] / n, q[1] / n, q[2] / n, q[3] / n);
        }
    }
}

public static class Time { public static float time, deltaTime; }

public class Light : Behaviour { public float intensity = 1; }

public class Rigidbody : Component { public bool isKinematic; }

public class Animator : Behaviour
{
    readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public struct Touch { }

/// <summary>
/// touches is always empty here, unlike Unity's live touch list.
/// </summary>
public static class Input { public static bool multiTouchEnabled; public static Touch[] touches = { }; }

public record struct Rect(float x, float y, float width, float height);

public static class GUI
{
    public static void Box(Rect position, string text) => Console.WriteLine($"GUI.Box {position}: {text}");
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, object> prefs = new();
    public static int GetInt(string key) => prefs.GetValueOrDefault(key) as int? ?? 0;
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
    public static void SetString(string key, string value) => prefs[key] = value;
    public static void DeleteAll() => prefs.Clear();
}

public class HideInInspector : Attribute { }

public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<(Object obj, float at)> doomed = new();

    // Starts, Updates, the destroys whose time has come; then time moves on.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var live = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        foreach (var b in live.Where(b => !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        foreach (var b in live) b.Call("Update");
        foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
        {
            doomed.Remove(d);
            d.obj.destroyed = true;
            // Destroying a component here only flags it. It stays in its list and is still updated
            // while enabled, where Unity removes it. A destroyed GameObject also leaves its
            // children alive, unlike Unity.
            if (d.obj is not GameObject g || !objects.Remove(g)) continue;
            g.components.ForEach(c => c.destroyed = true);
            Console.WriteLine($"{Time.time}s: destroyed {g.name}");
        }
        Time.time += deltaTime;
    }
}
