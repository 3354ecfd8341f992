// A plain stand-in for the Unity engine, with only what src/ and example/ call.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Unity also copies child objects and applies the rotation; this stub ignores the rotation and
    /// shallow-copies only the object's own components after its Transform.
    /// </summary>
    public static GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(prefab.name);
        copy.components.AddRange(prefab.components.Skip(1).Select(c => (Component)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.localPosition = position;
        return copy;
    }

    public static void Destroy(GameObject obj, float t = 0) => obj.dieAt = Time.time + t;
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() => GameObject.scene.SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public string name;
    public Transform transform;
    internal List<Component> components = new();
    internal float dieAt = float.PositiveInfinity;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T GetComponentInChildren<T>() => FindObjectsOfType<T>().FirstOrDefault(c => (c as Component).transform.IsUnder(transform));

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var fresh = FindObjectsOfType<MonoBehaviour>().Where(b => !b.started).ToList();
        fresh.ForEach(b => b.started = true);
        fresh.ForEach(b => Send(b, "Awake"));
        fresh.ForEach(b => Send(b, "Start"));
        Array.ForEach(FindObjectsOfType<MonoBehaviour>(), b => Send(b, "Update"));
        scene.RemoveAll(g => g.dieAt <= Time.time);
    }

    /// <summary>
    /// Only non-public instance methods are found here, so a public Update or Start is never
    /// called, whereas Unity calls them whatever their access.
    /// </summary>
    static void Send(MonoBehaviour b, string message) => b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.Identity;
    public Quaternion rotation => (parent?.rotation ?? Quaternion.Identity) * localRotation;
    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + Vector3.Transform(localPosition, parent.rotation);
        set => localPosition = parent == null ? value : Vector3.Transform(value - parent.position, Quaternion.Inverse(parent.rotation));
    }

    public void Rotate(Vector3 axis, float angle) => localRotation *= Quaternion.CreateFromAxisAngle(axis, angle * MathF.PI / 180);
    internal bool IsUnder(Transform other) => this == other || parent != null && parent.IsUnder(other);
}

public class Camera : Component
{
    /// <summary>
    /// A fixed 1920 by 1080 screen and a 60 degree vertical field of view are used here, where
    /// Unity reads both from the camera and the screen.
    /// </summary>
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 p = Vector3.Transform(position - transform.position, Quaternion.Inverse(transform.rotation));
        float focal = 540 / MathF.Tan(MathF.PI / 6) / p.Z;
        return new Vector3(960 + p.X * focal, 540 + p.Y * focal, p.Z);
    }
}

public class Collider : Component
{
}

public class BoxCollider : Collider
{
    public Vector3 size;
}

public class CharacterController : Component
{
    /// <summary>
    /// Unlike Unity, which applies gravity and stops at colliders, this stub moves straight through
    /// anything and sets Y to 0.
    /// </summary>
    public void SimpleMove(Vector3 speed) => transform.position = (transform.position + speed * Time.deltaTime) with { Y = 0 };
}

public class Animator : Component
{
    Dictionary<string, float> floats = new();
    public void SetFloat(string name, float value) => floats[name] = value;
    public float GetFloat(string name) => floats.GetValueOrDefault(name);
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
    public void PlayOneShot(AudioClip clip) => isPlaying = true;
}

public class ParticleSystem : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public struct Ray
{
    public Vector3 origin, direction;
    public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, Vector3.Normalize(direction));
}

public struct RaycastHit
{
    public Vector3 point;
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
    {
        hit = default;
        bool found = false;
        foreach (var box in Object.FindObjectsOfType<BoxCollider>())
        {
            Vector3 low = box.transform.position - box.size / 2 - ray.origin;
            Vector3 a = low / ray.direction, b = (low + box.size) / ray.direction;
            Vector3 near = Vector3.Min(a, b), far = Vector3.Max(a, b);
            float enter = MathF.Max(MathF.Max(near.X, near.Y), near.Z);
            if (enter >= 0 && enter <= MathF.Min(MathF.Min(far.X, far.Y), far.Z) && enter <= maxDistance)
            {
                (maxDistance, found, hit.point) = (enter, true, ray.origin + ray.direction * enter);
            }
        }
        return found;
    }
}

public static class Mathf
{
    public const float Infinity = float.PositiveInfinity;

    extension(Vector3)
    {
        public static Vector3 up => Vector3.UnitY;
        public static Vector3 zero => default;
        public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) => Vector3.Distance(from, to) <= step ? to : from + Vector3.Normalize(to - from) * step;
    }

    extension(Quaternion)
    {
        public static Quaternion identity => Quaternion.Identity;
    }
}

public struct Color
{
    public static Color red;
}

public static class Debug
{
    /// <summary>
    /// Draws nothing here; Unity draws the line in the Scene view.
    /// </summary>
    public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
    {
    }
}

public static class Input
{
    public static Dictionary<string, float> values = new();
    public static float GetAxis(string name) => values.GetValueOrDefault(name);
    public static bool GetButton(string name) => GetAxis(name) != 0;
}

public static class Time
{
    public static float deltaTime, time;
}
