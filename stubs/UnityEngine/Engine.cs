// Stand-in for Unity's player, which cannot be had here: scenes that the host builds, frames, 2D triggers, input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static readonly Dictionary<string, Action> scenes = new();
    public static readonly List<GameObject> objects = new();
    public static string sceneName;
    internal static string nextScene;
    internal static readonly List<GameObject> destroyed = new();
    private static readonly HashSet<MonoBehaviour> started = new();
    private static HashSet<(Collider2D, Collider2D)> touching = new();
    private static double time, fixedTime;

    public static IEnumerable<GameObject> Active()
    {
        return objects.Where(o => o.activeSelf);
    }

    public static void Frame(float deltaTime)
    {
        if (nextScene != null)
        {
            objects.Clear();
            started.Clear();
            sceneName = nextScene;
            nextScene = null;
            time = fixedTime = 0;
            scenes[sceneName]();
        }
        time += deltaTime;
        while (fixedTime + 0.02 <= time + 1e-6)
        {
            fixedTime += 0.02;
            Time.deltaTime = 0.02f;
            Time.timeSinceLevelLoad = (float)fixedTime;
            SendAll("FixedUpdate");
            Triggers();
        }
        Time.deltaTime = deltaTime;
        Time.timeSinceLevelLoad = (float)time;
        SendAll("Update");
        destroyed.ForEach(Unload);
        destroyed.Clear();
    }

    public static void Unload(GameObject gameObject)
    {
        objects.Remove(gameObject);
        gameObject.transform.children.ForEach(child => Unload(child.gameObject));
    }

    internal static GameObject Copy(GameObject original, Transform parent)
    {
        GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
        copy.transform.SetParent(parent);
        copy.transform.localPosition = original.transform.localPosition;
        copy.transform.rotation = original.transform.rotation;
        copy.transform.localScale = original.transform.localScale;
        original.components.ForEach(component => copy.Add(component.Clone()));
        original.transform.children.ForEach(child => Copy(child.gameObject, copy.transform));
        return copy;
    }

    // Objects made on the way are reached too.
    private static void SendAll(string method)
    {
        for (int i = 0; i < objects.Count; i++)
        {
            Send(objects[i], method);
        }
    }

    // Start goes first, once.
    private static void Send(GameObject gameObject, string method, params object[] args)
    {
        foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
        {
            // Only activeSelf is checked, so a child of an inactive object still gets messages,
            // unlike Unity, which goes by activeInHierarchy; and no Awake or OnEnable is ever
            // sent, unlike Unity, which calls both before Start.
            if (gameObject.activeSelf && script.enabled)
            {
                foreach (string call in started.Add(script) ? new[] { "Start", method } : new[] { method })
                {
                    script.GetType().GetMethod(call, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(script, call == method ? args : null);
                }
            }
        }
    }

    private static void Triggers()
    {
        List<Collider2D> colliders = Active().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        HashSet<(Collider2D, Collider2D)> now = new();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                // Any two enabled colliders meet when one is a trigger, with no Rigidbody2D needed
                // as Unity requires, and OnTriggerExit2D is never sent, unlike Unity.
                if ((a.isTrigger || b.isTrigger) && Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                {
                    if (!touching.Contains((a, b)))
                    {
                        Touch(a, b, "OnTriggerEnter2D");
                    }
                    Touch(a, b, "OnTriggerStay2D");
                    now.Add((a, b));
                }
            }
        }
        touching = now;
    }

    private static void Touch(Collider2D a, Collider2D b, string method)
    {
        Send(a.gameObject, method, b);
        Send(b.gameObject, method, a);
    }
}

public static class Time
{
    public static float deltaTime, timeSinceLevelLoad;
}

public static class Input
{
    public static Vector3 mousePosition;
    public static readonly HashSet<string> held = new();

    public static bool GetButton(string buttonName)
    {
        return held.Contains(buttonName);
    }
}
