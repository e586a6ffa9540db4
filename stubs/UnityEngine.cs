// Stand-in for the Unity engine (UnityEngine): only the members these scripts call, behaving as the
// engine does for them. There is no renderer, no sound device and no scene file: the host builds
// objects in code and runs frames with PlayerLoop.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Copies the object's GameObject with its children and components. A field that points into the
    /// copied tree points at the copy.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object
    {
        GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
        Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
        GameObject copy = Copy(source, null, copies);
        copy.name += "(Clone)";
        foreach (Object c in copies.Values)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only fields that hold an Object directly are pointed at the copy; Unity also
                    // remaps references inside serialized arrays and lists, which here still point
                    // into the original tree.
                    if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object n))
                        f.SetValue(c, n);
                }
            }
        }
        copy.SetActive(source.activeSelf);
        return (T)copies[original];
    }

    static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
    {
        GameObject copy = new GameObject(source.name) { tag = source.tag };
        copy.transform.SetParent(parent);
        copy.activeSelf = parent != null && source.activeSelf;
        copy.transform.localPosition = source.transform.localPosition;
        copy.transform.localScale = source.transform.localScale;
        copies[source] = copy;
        copies[source.transform] = copy.transform;
        foreach (Component c in source.components.Skip(1))
        {
            // MemberwiseClone copies every field, private ones too, and shares any list or
            // dictionary with the original; Unity's Instantiate copies only serialized fields.
            Component n = (Component)c.MemberwiseClone();
            if (n is MonoBehaviour b)
                b.awoken = b.started = false;
            copy.components.Add(n);
            copies[c] = n;
        }
        foreach (Transform child in source.transform)
            Copy(child.gameObject, copy.transform, copies);
        return copy;
    }

    /// <summary>
    /// This stub takes only a GameObject and removes it from the tree at once, with no OnDestroy;
    /// Unity also destroys components and does so at the end of the frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
        GameObject go = (GameObject)obj;
        go.SetActive(false);
        go.transform.SetParent(null);
        Forget(go);
    }

    static void Forget(GameObject go)
    {
        GameObject.live.Remove(go);
        foreach (Transform child in go.transform)
            Forget(child.gameObject);
    }
}

public class GameObject : Object
{
    internal static List<GameObject> live = new List<GameObject>();
    internal List<Component> components = new List<Component>();

    public string tag = "Untagged";
    public Transform transform;

    public bool activeSelf { get; internal set; } = true;

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        components.Add(transform = new RectTransform { gameObject = this });
        live.Add(this);
    }

    public static GameObject FindGameObjectWithTag(string tag) => live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

    /// <summary>
    /// On an object active in the hierarchy, a new behaviour gets Awake and OnEnable at once.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        if (activeInHierarchy && c is MonoBehaviour b)
            b.Activate(true);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        bool was = activeInHierarchy;
        activeSelf = value;
        Changed(was);
    }

    /// <summary>
    /// Tells the behaviours here and in the active children when being active in the hierarchy has
    /// changed.
    /// </summary>
    internal void Changed(bool was)
    {
        if (was == activeInHierarchy)
            return;
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            b.Activate(!was);
        foreach (Transform child in transform.children.ToArray())
        {
            if (child.gameObject.activeSelf)
                child.gameObject.Changed(was);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool awoken, started;

    internal void Activate(bool active)
    {
        if (active && !awoken)
        {
            awoken = true;
            Call("Awake");
        }
        Call(active ? "OnEnable" : "OnDisable");
    }

    /// <summary>
    /// Calls the script's own method of that name, private or not, as the engine finds it.
    /// </summary>
    internal void Call(string method)
    {
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}

public class Transform : Component, IEnumerable
{
    internal List<Transform> children = new List<Transform>();

    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;

    public Transform parent { get; private set; }

    public Vector3 position
    {
        // World position just adds local positions up the chain, leaving out the parent scale and
        // rotation that Unity applies.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void SetParent(Transform p)
    {
        bool was = gameObject.activeInHierarchy;
        Vector3 world = position;
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
        position = world;
        gameObject.Changed(was);
    }

    /// <summary>
    /// Only a direct child whose name matches exactly; Unity's Find also takes a path such as a/b.
    /// </summary>
    public Transform Find(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);

    public void SetAsLastSibling()
    {
        parent?.children.Remove(this);
        parent?.children.Add(this);
    }

    public IEnumerator GetEnumerator() => children.GetEnumerator();
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 one => new Vector3(1, 1, 1);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
}

public static class Mathf
{
    public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Time
{
    /// <summary>
    /// A fixed 1/60 of a second each frame, where Unity measures the real frame time.
    /// </summary>
    public static float deltaTime => 1f / 60f;
}

public class Sprite : Object
{
}

public class AudioClip : Object
{
}

public class Animator : Component
{
}

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("(sound: " + clip.name + ")");
}

/// <summary>
/// Kept in PlayerPrefs.txt in the working folder, one key=value a line, read at first use and written
/// at each set.
/// </summary>
public static class PlayerPrefs
{
    const string FileName = "PlayerPrefs.txt";

    static Dictionary<string, string> _values;

    static Dictionary<string, string> Values => _values ??= (File.Exists(FileName) ? File.ReadAllLines(FileName) : [])
        .Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).ToDictionary(p => p[0].Trim(), p => p[1].Trim());

    public static string GetString(string key, string defaultValue) => Values.GetValueOrDefault(key, defaultValue);

    public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;

    public static void SetInt(string key, int value) => SetString(key, value.ToString());

    public static void SetString(string key, string value)
    {
        Values[key] = value;
        File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static void DeleteAll()
    {
        Values.Clear();
        File.WriteAllLines(FileName, []);
    }
}

public static class PlayerLoop
{
    /// <summary>
    /// One frame: Start once for each active behaviour not yet started, then Update, then the running
    /// tweens advance by Time.deltaTime.
    /// </summary>
    public static void RunFrame()
    {
        MonoBehaviour[] behaviours = GameObject.live.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        foreach (MonoBehaviour b in behaviours)
        {
            if (!b.started && b.gameObject.activeInHierarchy)
            {
                b.started = true;
                b.Call("Start");
            }
        }
        foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy))
            b.Call("Update");
        DG.Tweening.Tweener.Step(Time.deltaTime);
    }
}
