// Stand-in for the Unity engine, with Engine, the frame loop that runs the scripts.
using System.Collections;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public class GameObject
{
    readonly List<Component> components = new List<Component>();
    public bool activeSelf { get; private set; } = true;

    /// <summary>
    /// Only sets the flag, with no OnEnable or OnDisable calls and no effect on children, unlike
    /// Unity.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        if (component is MonoBehaviour behaviour)
        {
            Engine.behaviours.Add(behaviour);
            behaviour.Send("Awake");
        }
        return component;
    }

    public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);
}

public class Component
{
    public GameObject gameObject { get; internal set; }

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    bool started;
    IEnumerator coroutine;

    internal void Frame()
    {
        if (!started)
        {
            started = true;
            coroutine = Send("Start") as IEnumerator;
        }
        // The coroutine steps once each frame whatever it yields, so a WaitForSeconds doesn't wait
        // as it does in Unity.
        if (coroutine != null && Run(() => coroutine.MoveNext()) is not true)
        {
            coroutine = null;
        }
        Send("Update");
    }

    internal object Send(string message) => Run(() => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null));

    // An exception in a script is printed; the frame goes on.
    static object Run(Func<object> script)
    {
        try
        {
            return script();
        }
        catch (Exception e)
        {
            Console.WriteLine(e.InnerException ?? e);
            return null;
        }
    }
}

public static class Engine
{
    internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

    public static void Clear() => behaviours.Clear();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        // Every behaviour runs whatever its object's activeSelf; Unity skips scripts on inactive
        // objects.
        foreach (MonoBehaviour behaviour in behaviours.ToArray())
        {
            behaviour.Frame();
        }
    }
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}

public class RectTransform : Component
{
    public Vector2 sizeDelta;
    public Vector3 localScale;
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z);

public record struct Rect(float x, float y, float width, float height);

public record struct Bounds(Vector3 size);

public record Texture2D(int width, int height);

public class Sprite
{
    public Bounds bounds;

    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
        rect.x + rect.width > texture.width || rect.y + rect.height > texture.height ? null : new Sprite { bounds = new Bounds(new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)) };
}

public static class Application
{
    /// <summary>
    /// Only prints the URL; Unity would open it.
    /// </summary>
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
}

public static class JsonUtility
{
    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
}
