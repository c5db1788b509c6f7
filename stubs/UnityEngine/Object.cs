// Stand-in for the Unity engine: objects, components, messages and the frame loop that the engine
// runs for the scripts. Nothing is rendered.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        if (obj is GameObject gameObject)
        {
            Engine.objects.Remove(gameObject);
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
            }
        }
        else if (obj is Component component)
        {
            component.gameObject.components.Remove(component);
        }
    }

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        return Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        return FindObjectsOfType<T>().FirstOrDefault();
    }

    public static implicit operator bool(Object exists)
    {
        return exists != null && !exists.destroyed;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this, name = name };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public bool CompareTag(string tag)
    {
        return this.tag == tag;
    }

    /// <summary>
    /// Calls the named method on every script of this object, whether enabled or not; an
    /// object without one ignores the message.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
        {
            script.Receive(methodName, value);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public bool CompareTag(string tag)
    {
        return gameObject.CompareTag(tag);
    }

    public void SendMessage(string methodName, object value = null)
    {
        gameObject.SendMessage(methodName, value);
    }

    public void SendMessageUpwards(string methodName, object value = null)
    {
        for (Transform t = transform; t != null; t = t.parent)
        {
            t.gameObject.SendMessage(methodName, value);
        }
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    internal void Receive(string methodName, object value)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
    }
}

/// <summary>
/// A 2D transform: the position is in the world, so a child does not move with its parent,
/// and the rotation is a turn about z.
/// </summary>
public class Transform : Component
{
    public Vector3 position;
    public Transform parent;
    public Quaternion rotation;

    public Vector3 eulerAngles
    {
        get { return new Vector3(0, 0, (rotation.eulerAngles.z % 360 + 360) % 360); }
        set { rotation.eulerAngles = value; }
    }

    public Vector3 up
    {
        set { rotation.eulerAngles = new Vector3(0, 0, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg - 90); }
    }

    public void Translate(Vector3 translation, Space relativeTo = Space.Self)
    {
        if (relativeTo == Space.Self)
        {
            float angle = rotation.eulerAngles.z / Mathf.Rad2Deg;
            translation = new Vector3(translation.x * System.MathF.Cos(angle) - translation.y * System.MathF.Sin(angle),
                translation.x * System.MathF.Sin(angle) + translation.y * System.MathF.Cos(angle), translation.z);
        }
        position += translation;
    }
}

/// <summary>
/// What the engine does for the scripts each frame; the host calls Frame.
/// </summary>
public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    /// <summary>
    /// Start on each enabled script not yet started, then physics (bodies move, triggers
    /// fire), then Update on each enabled script.
    /// </summary>
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts)
        {
            if (script && script.enabled && !script.started)
            {
                script.started = true;
                script.Receive("Start", null);
            }
        }

        foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
        {
            body.transform.position += body.velocity * deltaTime;
        }

        Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
        HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Length; i++)
        {
            for (int j = i + 1; j < colliders.Length; j++)
            {
                // Checked in turn, so an object moved by an earlier message is seen where it is now.
                (Collider2D, Collider2D) pair = (colliders[i], colliders[j]);
                if ((pair.Item1.isTrigger || pair.Item2.isTrigger) && pair.Item1.Overlaps(pair.Item2))
                {
                    now.Add(pair);
                    Notify(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
                }
            }
        }
        foreach ((Collider2D, Collider2D) pair in touching.Except(now))
        {
            Notify(pair, "OnTriggerExit2D");
        }
        touching = now;

        foreach (MonoBehaviour script in scripts)
        {
            if (script && script.enabled && script.started)
            {
                script.Receive("Update", null);
            }
        }
    }

    static void Notify((Collider2D a, Collider2D b) pair, string message)
    {
        if (pair.a && pair.b)
        {
            pair.a.SendMessage(message, pair.b);
        }
        if (pair.a && pair.b)
        {
            pair.b.SendMessage(message, pair.a);
        }
    }
}
