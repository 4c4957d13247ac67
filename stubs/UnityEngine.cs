// Stand-in for the Unity engine's API (UnityEngine): only the members that the game's scripts call,
// doing their work in plain C#, plus the public state that a host (example/) sets and reads in the
// engine's place. No renderer, physics or input device is here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy (Object obj) {
			if (obj is GameObject gameObject) GameObject.scene.Remove(gameObject);
		}

		// Puts a copy of the original's object, with its name and tag, into the scene.
		public static Object Instantiate (Component original, Vector3 position, Quaternion rotation) {
			GameObject source = original.gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			GameObject.scene.Add(copy);
			return copy.transform;
		}

		public static Object FindObjectOfType (Type type) {
			return GameObject.scene.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad (Object target) {
			Owner(target).kept = true;
		}

		static GameObject Owner (Object obj) {
			return obj as GameObject ?? ((Component)obj).gameObject;
		}
	}

	public class GameObject : Object {
		// The loaded scene's objects; prefabs and destroyed objects are not among them.
		public static List<GameObject> scene = new List<GameObject>();
		public string tag;
		public bool kept;
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Component AddComponent (Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject FindWithTag (string tag) {
			return scene.FirstOrDefault(o => o.tag == tag);
		}

		// Calls the method of that name, public or private, on each component that has one.
		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray()) {
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class GUITexture : Behaviour {
		public Rect pixelInset;

		// screenPosition has a bottom-left origin; the transform's position is a viewport point.
		public bool HitTest (Vector2 screenPosition) {
			Vector3 at = transform.position;
			Rect inset = pixelInset;
			return new Rect(at.x * Screen.width + inset.x, at.y * Screen.height + inset.y, inset.width, inset.height).Contains(screenPosition);
		}
	}

	public class Texture2D { }

	public class GUIStyle { }

	public class GUISkin { }

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero => new Vector2(0, 0);

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () => $"({x}, {y})";
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero => new Vector3(0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () => $"({x}, {y}, {z})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };

		// Degrees, applied about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			double half = Math.PI / 360;
			float cx = (float)Math.Cos(x * half), sx = (float)Math.Sin(x * half);
			float cy = (float)Math.Cos(y * half), sy = (float)Math.Sin(y * half);
			float cz = (float)Math.Cos(z * half), sz = (float)Math.Sin(z * half);
			return new Quaternion {
				x = cy * sx * cz + sy * cx * sz,
				y = sy * cx * cz - cy * sx * sz,
				z = cy * cx * sz - sy * sx * cz,
				w = cy * cx * cz + sy * sx * sz
			};
		}

		public override string ToString () => $"({x}, {y}, {z}, {w})";
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () => $"({x}, {y}, {width}, {height})";
	}

	public struct Matrix4x4 {
		float[] rows; // the top three rows, four numbers each; the last row is 0 0 0 1

		public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			float[] turn = {
				1 - 2 * (q.y * q.y + q.z * q.z), 2 * (q.x * q.y - q.w * q.z), 2 * (q.x * q.z + q.w * q.y),
				2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z), 2 * (q.y * q.z - q.w * q.x),
				2 * (q.x * q.z - q.w * q.y), 2 * (q.y * q.z + q.w * q.x), 1 - 2 * (q.x * q.x + q.y * q.y) };
			float[] scale = { s.x, s.y, s.z }, move = { pos.x, pos.y, pos.z };
			var rows = new float[12];
			for (int i = 0; i < 3; i++) {
				for (int j = 0; j < 3; j++) rows[i * 4 + j] = turn[i * 3 + j] * scale[j];
				rows[i * 4 + 3] = move[i];
			}
			return new Matrix4x4 { rows = rows };
		}

		public Vector3 MultiplyPoint (Vector3 p) {
			float[] r = rows;
			float Row (int i) => r[i * 4] * p.x + r[i * 4 + 1] * p.y + r[i * 4 + 2] * p.z + r[i * 4 + 3];
			return new Vector3(Row(0), Row(1), Row(2));
		}
	}

	public static class Screen {
		public static int width = 480, height = 320;
	}

	public static class Time {
		public static float time;
	}

	// Records what is asked of it; the host prints it, since no scene or browser is opened here.
	public static class Application {
		public static List<int> levelsAsked = new List<int>();
		public static List<string> urlsOpened = new List<string>();

		public static void LoadLevel (int index) {
			levelsAsked.Add(index);
		}

		public static void OpenURL (string url) {
			urlsOpened.Add(url);
		}
	}

	// Keeps its ints in a plain text file, one key=value a line, so that a later run sees them.
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";

		static Dictionary<string, int> Load () {
			var prefs = new Dictionary<string, int>();
			if (!File.Exists(path)) return prefs;
			foreach (string[] pair in File.ReadLines(path).Where(l => l.Contains('=')).Select(l => l.Split('=', 2))) {
				prefs[pair[0].Trim()] = int.Parse(pair[1]);
			}
			return prefs;
		}

		public static bool HasKey (string key) {
			return Load().ContainsKey(key);
		}

		public static int GetInt (string key) {
			return Load().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position; // screen pixels, bottom-left origin
	}

	// The host sets this frame's touches.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
	}

	// Immediate-mode GUI. Rects map through matrix to screen pixels (top-left origin); what is drawn
	// is recorded for the host to print in the renderer's place. The host sets a click, which the
	// first button drawn under it uses, and a scroll amount, which the next scroll view takes.
	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();
		public static Vector2? click;
		public static Vector2 scroll;
		static Vector2 offset;
		static Rect? clip;

		static Rect ToScreen (Rect position) {
			Vector3 from = matrix.MultiplyPoint(new Vector3(position.x + offset.x, position.y + offset.y, 0));
			Vector3 to = matrix.MultiplyPoint(new Vector3(position.x + offset.x + position.width, position.y + offset.y + position.height, 0));
			return new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
		}

		static Rect Draw (string kind, Rect position, string text) {
			Rect screen = ToScreen(position);
			drawn.Add(kind + " " + screen + " \"" + text + "\"");
			return screen;
		}

		public static void Box (Rect position, string text, GUIStyle style = null) {
			Draw("Box", position, text);
		}

		public static void Label (Rect position, string text) {
			Draw("Label", position, text);
		}

		public static void DrawTexture (Rect position, Texture2D image) {
			Draw("Texture", position, "");
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			Rect screen = Draw("Button", position, text);
			if (click == null || !screen.Contains(click.Value) || clip?.Contains(click.Value) == false) return false;
			click = null;
			return true;
		}

		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect) {
			clip = ToScreen(position);
			scrollPosition.x = Math.Clamp(scrollPosition.x + scroll.x, 0, Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = Math.Clamp(scrollPosition.y + scroll.y, 0, Math.Max(0, viewRect.height - position.height));
			scroll = Vector2.zero;
			offset = new Vector2(position.x - viewRect.x - scrollPosition.x, position.y - viewRect.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView () {
			clip = null;
			offset = Vector2.zero;
		}
	}
}
