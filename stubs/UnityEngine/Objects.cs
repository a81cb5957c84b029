// Stand-in for Unity's objects and components, which cannot be had here: only what the game calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original)
    {
        GameObject copy = Engine.Copy(original, null);
        copy.name += "(Clone)";
        return copy;
    }

    public static void Destroy(GameObject obj)
    {
        Engine.destroyed.Add(obj);
    }
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public readonly Transform transform = new();
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform.gameObject = this;
        Engine.objects.Add(this);
    }

    public GameObject gameObject
    {
        get { return this; }
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        return (T)Add(new T());
    }

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public static GameObject Find(string name)
    {
        // Only activeSelf is checked, so a child of an inactive object can be found, unlike Unity,
        // which goes by activeInHierarchy.
        return Engine.Active().FirstOrDefault(o => o.name == name);
    }

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
        return Engine.Active().Where(o => o.tag == tag).ToArray();
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public T GetComponentInParent<T>() where T : class
    {
        return GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
    }

    internal Component Clone()
    {
        return (Component)MemberwiseClone();
    }
}

// A child follows its parent's position and turn; rotation and localScale are the object's own.
public class Transform : Component
{
    internal readonly List<Transform> children = new();
    public Vector3 localPosition;
    public Quaternion rotation;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Transform parent { get; private set; }

    public Vector3 position
    {
        // Parent scale is not applied here, unlike Unity.
        get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
        set { localPosition = parent == null ? value : Quaternion.Euler(new Vector3(0, 0, -parent.rotation.eulerAngles.z)) * (value - parent.position); }
    }

    public void SetParent(Transform parent)
    {
        // localPosition is kept, unlike Unity's SetParent, which by default keeps the world
        // position.
        this.parent = parent;
        parent?.children.Add(this);
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
}

// An orthographic camera of size 5 on an 800 x 600 screen: 60 pixels a unit.
public class Camera : Behaviour
{
    public static Camera main
    {
        // With no object tagged MainCamera this throws, unlike Unity, which gives null.
        get { return GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<Camera>(); }
    }

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        return transform.position + new Vector3((position.x - 400) / 60, (position.y - 300) / 60, position.z);
    }
}

public class Sprite : Object
{
}

// A sprite is one unit square, times the object's scale.
public class SpriteRenderer : Component
{
    public Sprite sprite;

    public Bounds bounds
    {
        get { return new Bounds { center = transform.position, extents = new Vector3(transform.localScale.x / 2, transform.localScale.y / 2, 0) }; }
    }
}

public class Animator : Behaviour
{
}

// A circle.
public class Collider2D : Behaviour
{
    public float radius;
    public bool isTrigger;
}

public class AudioSource : Behaviour
{
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
    }
}
