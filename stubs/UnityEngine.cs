// Stand-in for the Unity engine (UnityEngine), which can't run here: it keeps the scene's objects and draws the GUI as printed lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	/// <summary>
	/// Only AddComponent's behaviour differs here: it never calls Awake or OnEnable, unlike Unity.
	/// </summary>
	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {}

	public class Camera : Behaviour {}

	public class Transform : Component {
		public Transform parent;
		public Transform FindChild(string name) {
			GameObject child = GameObject.all.FindLast(go => go.transform.parent == this && go.name == name);
			return child == null ? null : child.transform;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();
		public Transform transform;
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}
		public static GameObject Find(string name) { return all.FindLast(go => go.name == name); }
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	}

	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class GUISkin : Object {}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Rect(Rect source) : this(source.x, source.y, source.width, source.height) {}
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Touch {
		public Vector2 position;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1024x768, unlike Unity, which reports the real screen.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public static class Input {
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool mouseButtonDown;
		/// <summary>
		/// The button argument is ignored in this stub; Unity checks the given button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return mouseButtonDown; }
	}

	public static class GUI {
		public static GUISkin skin;
		public static Color color;
		public static void DrawTexture(Rect position, Texture image) {
			if (image == null) throw new ArgumentNullException("image");
			Console.WriteLine("texture " + image.name + " " + position);
		}
		public static bool Button(Rect position, string text) {
			Console.WriteLine("button \"" + text + "\" " + position);
			return Input.mouseButtonDown && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		public static void Label(Rect position, string text) { Console.WriteLine("label \"" + text + "\" " + position); }
	}

	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance) {
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			Texture2D texture = new Texture2D();
			texture.name = Path.GetFileName(path);
			return texture;
		}
		public static void UnloadUnusedAssets() {}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept only in memory for the process, unlike Unity, which persists prefs.
		/// </summary>
		static Dictionary<string, int> keys = new Dictionary<string, int>();
		public static bool HasKey(string key) { return keys.ContainsKey(key); }
		public static void SetInt(string key, int value) { keys[key] = value; }
		public static void DeleteKey(string key) { keys.Remove(key); }
	}

	public static class Application {
		/// <summary>
		/// Only prints; no scene is loaded, unlike Unity.
		/// </summary>
		public static void LoadLevel(string name) { Console.WriteLine("Application.LoadLevel " + name); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
