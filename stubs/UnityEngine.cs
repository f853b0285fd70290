// A stand-in for Unity's engine, not the engine itself: only the members that src/ and example/ call,
// with a plain frame loop (Application.Frame) that the host drives.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray { public Vector3 origin; }
	public struct Bounds { public Vector3 size; }

	// Debug.DrawRay is the only user, and it draws nothing, so a colour holds no channels.
	public struct Color { public static readonly Color white = new Color(); }

	public enum KeyCode { Escape }
	public enum PrimitiveType { Cube }

	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			// As in the engine, a destroyed object can't be cloned.
			if (!Application.scene.Contains(source))
			{
				throw new System.InvalidOperationException("The object " + source.name + " has been destroyed.");
			}
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
			{
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				copy.started = false;
				clone.components.Add(copy);
				if (copy is Rigidbody)
				{
					((Rigidbody)copy).fallSpeed = 0;
				}
			}
			return clone;
		}

		// Destroyed objects leave the scene at the end of the frame.
		public static void Destroy (Object obj) { Application.destroyed.Add(obj); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Application.scene.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find (string name) { return Application.scene.FirstOrDefault(g => g.name == name); }

		public static GameObject CreatePrimitive (PrimitiveType type) {
			GameObject cube = new GameObject("Cube");
			cube.AddComponent<Renderer>();
			cube.AddComponent<BoxCollider>();
			return cube;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		// Sends a message to a private or public method of that name, as the engine does.
		internal void Send (string message, params object[] args) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(this, args);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class MonoBehaviour : Component {
		public static void print (object message) { System.Console.Error.WriteLine(message); }
	}

	public class Rigidbody : Component {
		internal float fallSpeed;
	}

	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Renderer : Component {
		/// <summary>
		/// A plain field here, so a texture set through it reaches every renderer holding the same
		/// instance, clones included; Unity's material property gives each renderer its own copy
		/// when first used.
		/// </summary>
		public Material material = new Material();

		public Bounds bounds {
			get
			{
				Vector3 size = transform.localScale;
				TextMesh text = GetComponent<TextMesh>();
				if (text != null)
				{
					size.x = text.text.Length * 0.5f;
				}
				return new Bounds { size = size };
			}
		}
	}

	public class Material { public Texture mainTexture; }
	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class TextMesh : Component { public string text; }
	public class Collision {}

	public class Camera : Component {
		public static Camera main { get { return Application.scene.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(); } }

		// An orthographic camera 5 units high from its centre to the top of the screen.
		public Ray ScreenPointToRay (Vector3 pixel) {
			float unitsPerPixel = 5f / (Screen.height / 2);
			Vector3 origin = transform.position;
			origin.x += (pixel.x - Screen.width / 2) * unitsPerPixel;
			origin.y += (pixel.y - Screen.height / 2) * unitsPerPixel;
			return new Ray { origin = origin };
		}
	}

	public static class Debug {
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { System.Console.Error.WriteLine("ray " + start + " " + dir); }
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 s for every frame, where Unity's deltaTime varies with the frame rate.
		/// </summary>
		public const float deltaTime = 0.02f;
		internal static int frames;
		public static float time { get { return frames * deltaTime; } }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Screen {
		/// <summary>
		/// A fixed 800 by 600 screen, where Unity reports the real window size.
		/// </summary>
		public const int width = 800;
		public const int height = 600;
	}

	public static class Resources {
		public static Object[] FindObjectsOfTypeAll (System.Type type) {
			return Application.scene.SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public static class Input {
		internal static string[] held = {}, heldBefore = {};
		public static Vector3 mousePosition;
		public static bool GetKey (string name) { return held.Contains(name); }
		public static bool GetButton (string name) { return held.Contains(name); }
		public static bool GetKeyDown (KeyCode key) { return GetButtonDown(key.ToString()); }
		public static bool GetButtonDown (string name) { return held.Contains(name) && !heldBefore.Contains(name); }
	}

	public static class GUI {
		// The buttons drawn this frame, for the host to show.
		public static readonly List<string> drawn = new List<string>();

		public static bool Button (Rect rect, string text) {
			drawn.Add(text);
			float x = Input.mousePosition.x;
			float y = Screen.height - Input.mousePosition.y;
			return Input.GetButtonDown("Mouse0") && x >= rect.x && x <= rect.x + rect.width && y >= rect.y && y <= rect.y + rect.height;
		}
	}

	public static class Application {
		public static readonly Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		public static string loadedLevelName;
		public static bool quitCalled;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
		static string levelToLoad;

		public static void LoadLevel (string name) { levelToLoad = name; }
		public static void Quit () { quitCalled = true; }

		// Runs one frame with these key and button names held, in the engine's order.
		public static void Frame (params string[] held) {
			Input.heldBefore = Input.held;
			Input.held = held;
			GUI.drawn.Clear();
			List<Component> scripts = scene.SelectMany(g => g.components).Where(c => c is MonoBehaviour).ToList();
			foreach (Component script in scripts.Where(s => !s.started))
			{
				script.started = true;
				script.Send("Start");
			}
			scripts.ForEach(s => s.Send("FixedUpdate"));
			Physics();
			scripts.ForEach(s => s.Send("Update"));
			scripts.ForEach(s => s.Send("OnGUI"));
			scene.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if (levelToLoad != null)
			{
				scene.Clear();
				loadedLevelName = levelToLoad;
				levelToLoad = null;
				levels[loadedLevelName]();
			}
			Time.frames++;
		}

		// Rigidbodies fall; two boxes, one with a Rigidbody, send OnCollisionEnter on their first frame of overlap.
		static void Physics () {
			foreach (Rigidbody body in scene.SelectMany(g => g.components).OfType<Rigidbody>())
			{
				body.fallSpeed += 9.81f * Time.deltaTime;
				body.transform.position.y -= body.fallSpeed * Time.deltaTime;
			}
			List<GameObject> boxes = scene.Where(g => g.GetComponent<BoxCollider>() != null).ToList();
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					(GameObject, GameObject) pair = (boxes[i], boxes[j]);
					if ((boxes[i].GetComponent<Rigidbody>() == null && boxes[j].GetComponent<Rigidbody>() == null) || !Overlap(boxes[i], boxes[j]))
					{
						continue;
					}
					now.Add(pair);
					if (!touching.Contains(pair))
					{
						// An OnCollisionEnter declared without a parameter throws
						// TargetParameterCountException here, while Unity also accepts that form.
						boxes[i].components.Concat(boxes[j].components).OfType<MonoBehaviour>().ToList().ForEach(c => c.Send("OnCollisionEnter", new Collision()));
					}
				}
			}
			touching = now;
		}

		static bool Overlap (GameObject a, GameObject b) {
			return Near(a, b, g => g.x) && Near(a, b, g => g.y) && Near(a, b, g => g.z);
		}

		static bool Near (GameObject a, GameObject b, System.Func<Vector3, float> axis) {
			float halfA = axis(a.GetComponent<BoxCollider>().size) * axis(a.transform.localScale) / 2;
			float halfB = axis(b.GetComponent<BoxCollider>().size) * axis(b.transform.localScale) / 2;
			return System.Math.Abs(axis(a.transform.position) - axis(b.transform.position)) < halfA + halfB;
		}
	}
}
