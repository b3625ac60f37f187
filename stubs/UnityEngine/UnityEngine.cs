// Stand-in for the Unity engine's scripting API, not the engine: only the members that the game's
// scripts in src/ and the example call. It holds the loaded scene's objects and delivers the
// messages it is asked to; there is no renderer, physics, GUI or sound, and the example sends
// Awake, Start, Update and OnTriggerEnter as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool (Object obj) => obj is not null;

		/// <summary>
		/// A new active object carrying copies of the original's components, with Awake sent to
		/// its scripts.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			// The first component is the Transform, which the copy has of its own.
			foreach (Component component in original.components.Skip (1))
				copy.Add (component.Copy ());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SendMessage ("Awake");
			return copy;
		}

		public static void Destroy (Object obj)
		{
			if (obj is GameObject gameObject) {
				SceneManager.objects.Remove (gameObject);
				foreach (Transform child in gameObject.transform.children.ToList ())
					Destroy (child.gameObject);
			}
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			SceneManager.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new() => (T)Add (new T ());

		internal Component Add (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () where T : class => components.OfType<T> ().ToArray ();

		/// <summary>
		/// This object's own component, else the first found depth-first among its children that
		/// are active in the hierarchy, or among all children when includeInactive is true.
		/// </summary>
		public T GetComponentInChildren<T> (bool includeInactive = false) where T : class => GetComponent<T> ()
			?? transform.children.Where (child => includeInactive || child.gameObject.activeInHierarchy)
				.Select (child => child.gameObject.GetComponentInChildren<T> (includeInactive)).FirstOrDefault (found => found != null);

		public T GetComponentInParent<T> () where T : class => GetComponent<T> () ?? transform.parent?.gameObject.GetComponentInParent<T> ();

		/// <summary>
		/// An active object by its name.
		/// </summary>
		public static GameObject Find (string name) => SceneManager.objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);

		/// <summary>
		/// Calls the method of that name, public or not, on each of this object's scripts that has one.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke (script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new [] { value }, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();

		public T GetComponentInChildren<T> () where T : class => gameObject.GetComponentInChildren<T> ();

		public T GetComponentInParent<T> () where T : class => gameObject.GetComponentInParent<T> ();

		internal Component Copy () => (Component)MemberwiseClone ();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 forward => rotation * new Vector3 (0, 0, 1);

		public void SetParent (Transform newParent)
		{
			parent?.children.Remove (this);
			parent = newParent;
			parent?.children.Add (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message) => Debug.Log (message);
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);

		public Rect pixelRect => new Rect (rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>
		/// There is no sound device here, so nothing is heard.
		/// </summary>
		public void Play ()
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public record struct Vector2 (float x, float y);

	public record struct Vector3 (float x, float y, float z)
	{
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		// The record's own ToString would print normalized, a Vector3, without end.
		public override string ToString () => $"({x}, {y}, {z})";
	}

	public record struct Quaternion (float x, float y, float z, float w)
	{
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		/// <summary>
		/// The vector turned by this rotation.
		/// </summary>
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (axis, v) * 2;
			return v + t * q.w + Vector3.Cross (axis, t);
		}
	}

	public record struct Rect (float x, float y, float width, float height)
	{
		public Vector2 position => new Vector2 (x, y);
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		/// <summary>
		/// The length of the frame being run, set by whoever runs the frames.
		/// </summary>
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class GUIUtility
	{
		/// <summary>
		/// There is no GUI matrix here, so a screen point is its GUI point.
		/// </summary>
		public static Vector2 ScreenToGUIPoint (Vector2 screenPoint) => screenPoint;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Every object of the loaded scene, children included; clear it to begin a fresh scene.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
