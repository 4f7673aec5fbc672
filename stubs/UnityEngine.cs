// A plain stand-in for the Unity engine, not the engine. What the engine would show, it prints.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public enum KeyCode { W, A, S, D, E, Q, LeftShift, RightShift, LeftControl, RightControl, F4, M }

    public record struct Vector3(float x, float y, float z) {
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a) => a * -1;
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static float Distance(Vector3 a, Vector3 b) { var d = a + -b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
	public override string ToString() => $"({x}, {y}, {z})";
    }

    /// <summary>
    /// Here an Object tests false only when null; in Unity it also tests false once destroyed.
    /// </summary>
    public class Object {
	public string name;
	// A missing object tests false.
	public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object {
	public string tag;
	public Transform transform;
	List<Component> components = new();
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
	public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; components.Add(component); return component; }
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component {}

    public class Transform : Component {
	public Vector3 position;
	// No rotation here: the local axes are the world's.
	public Vector3 forward => new Vector3(0, 0, 1);
	public Vector3 right => new Vector3(1, 0, 0);
	public Vector3 up => new Vector3(0, 1, 0);
	public void Translate(Vector3 translation) { position += translation; }
    }

    public class Camera : Component { public bool active; }

    public class Animation : Component {
	public void Play(string animation) { Console.WriteLine("Animation.Play " + animation); }
    }

    public class Texture : Object {}

    public class Shader : Object {
	/// <summary>
	/// Find here always gives a shader with the asked name; Unity's gives null when no shader has
	/// that name.
	/// </summary>
	public static Shader Find(string name) => new Shader { name = name };
    }

    public static class Input {
	static HashSet<KeyCode> held = new(), before = held;
	// The host hands in the keys that are down, once a frame.
	public static void SetKeys(params KeyCode[] keys) { before = held; held = new(keys); }
	public static bool GetKey(KeyCode key) => held.Contains(key);
	public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
	public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !held.Contains(key);
	/// <summary>
	/// Axes here jump straight to -1, 0 or 1; Unity's keyboard axes move gradually between them.
	/// </summary>
	public static float GetAxis(string axisName) => axisName == "Vertical" ? Axis(KeyCode.W, KeyCode.S) : axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : 0;
	static float Axis(KeyCode positive, KeyCode negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
    }

    public static class Screen { public static int width = 800, height = 600; }

    public record struct Rect(float x, float y, float width, float height);

    public static class GUI {
	public static void DrawTexture(Rect position, Texture image) { Console.WriteLine($"GUI.DrawTexture {position} {image.name}"); }
    }

    public static class Debug {
	public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }
}
