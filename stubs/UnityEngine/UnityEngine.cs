// A plain stand-in for the Unity engine: only what the scripts in src/Assets/Code call
// and what the host in example/ needs to drive them. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask mask) => mask.value;
	}

	public enum KeyCode { Space }

	public static class Mathf { public static float Abs (float f) => Math.Abs (f); }

	public static class Debug { public static void Log (object message) { Console.WriteLine (message); } }

	public static class Time { public static float fixedDeltaTime = 0.02f; }

	public static class Screen { public static int width = 1024, height = 768; }

	public class Object
	{
		public string name;
		bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		public static void Destroy (Object o)
		{
			o.destroyed = true;
			// Removes the object from the scene at once, unlike Unity, which destroys it after the
			// current Update loop.
			GameObject.scene.Remove (o as GameObject);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Copies only the name, the tag and the given position, without components or
			// children, unlike Unity, which clones the whole object.
			var copy = new GameObject (original.name + "(Clone)") { tag = ((GameObject) original).tag };
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new List<GameObject> ();
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
		public Collider collider => GetComponent<Collider> ();
		public Collider2D collider2D => GetComponent<Collider2D> ();

		public void SendMessage (string methodName, object value)
		{
			foreach (var c in components.ToArray ()) {
				// Reaches every component, not just MonoBehaviours as in Unity, and a message that
				// no component handles is ignored, where Unity by default logs an error.
				var m = c.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				m?.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get => parentTransform ? parentTransform.position + localPosition : localPosition;
			set => localPosition = parentTransform ? value - parentTransform.position : value;
		}

		public Transform parent {
			get => parentTransform;
			set { var p = position; parentTransform = value; position = p; }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce (Vector3 force) { velocity += force * (Time.fixedDeltaTime / mass); }
	}

	/// <summary>
	/// Here the 2D types derive from the 3D ones, so rigidbody and collider also find them; in
	/// Unity they are unrelated types.
	/// </summary>
	public class Rigidbody2D : Rigidbody { }

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Collider2D : Collider { }

	public class Collision { public GameObject gameObject; }

	public class Collision2D : Collision { }

	public class Animator : Component
	{
		public Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetFloat (string name, float value) { parameters[name] = value; }
	}

	public class Texture2D : Object { }

	public class GUIContent
	{
		public Texture2D image;
		public string tooltip;
		public GUIContent (Texture2D image, string tooltip) { this.image = image; this.tooltip = tooltip; }
	}

	public static class Physics
	{
		public static bool CheckSphere (Vector3 position, float radius, int layerMask) => Overlap (position, radius, layerMask);

		internal static Collider Overlap (Vector3 p, float radius, int layerMask)
		{
			foreach (var g in GameObject.scene) {
				var c = g.collider;
				Vector3 at = g.transform.position;
				if (c && (layerMask & 1 << g.layer) != 0 && Math.Abs (p.x - at.x) <= c.size.x / 2 + radius
					&& Math.Abs (p.y - at.y) <= c.size.y / 2 + radius && Math.Abs (p.z - at.z) <= c.size.z / 2 + radius)
					return c;
			}
			return null;
		}

		/// <summary>
		/// Applies only gravity and a floor at y = 0, with no contacts between colliders, unlike
		/// Unity's full simulation.
		/// </summary>
		public static void Simulate (float step)
		{
			foreach (var g in GameObject.scene) {
				var body = g.rigidbody;
				if (!body)
					continue;
				body.velocity.y += -9.81f * step;
				var p = g.transform.position + body.velocity * step;
				if (p.y < 0) {
					p.y = 0;
					body.velocity.y = 0;
				}
				g.transform.position = p;
			}
		}
	}

	public static class Physics2D
	{
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) => Physics.Overlap (point, radius, layerMask) as Collider2D;
	}

	public static class Input
	{
		public static float horizontal;
		public static KeyCode? keyDown;
		public static Vector2? click;
		/// <summary>
		/// Returns the raw value with no smoothing, and 0 for an unknown axis, where Unity throws.
		/// </summary>
		public static float GetAxis (string axisName) => axisName == "Horizontal" ? horizontal : 0;
		public static bool GetKeyDown (KeyCode key) => keyDown == key;
	}

	public static class GUI
	{
		public static List<string> drawn = new List<string> ();
		public static string tooltip = "";

		public static void Box (Rect position, string text) { drawn.Add ("box " + text); }
		public static void Label (Rect position, string text) { drawn.Add ("label " + text); }
		public static bool Button (Rect position, string text) => Press (position, text, "");
		public static bool Button (Rect position, GUIContent content) => Press (position, content.image.name, content.tooltip);

		static bool Press (Rect position, string text, string tip)
		{
			drawn.Add ("button " + text);
			bool hit = Input.click is Vector2 p && position.Contains (p);
			if (hit)
				tooltip = tip;
			return hit;
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static int? levelToLoad;
		public static bool quit;
		public static void LoadLevel (int index) { levelToLoad = index; }
		public static void Quit () { quit = true; }
	}
}
