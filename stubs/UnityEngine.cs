// Stand-in for Unity 4's UnityEngine: only the members that the scripts and the start call, by Unity's own rules
// (messages by name, game time at Time.timeScale, prefabs, a level load at the end of the frame); Engine is Unity's own loop.
// No physics simulation, rendering or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float a;
	}

	public enum KeyCode
	{
		None,
		Escape = 27
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored here, unlike Unity, which gives the copy that
			// rotation.
			var g = (GameObject)((GameObject)original).MemberwiseClone ();
			g.name += "(Clone)";
			g.components = g.components.Select (c => {
				var copy = (Component)c.MemberwiseClone ();
				copy.gameObject = g;
				return copy;
			}).ToList ();
			g.transform = g.GetComponent<Transform> ();
			g.transform.position = position;
			Engine.objects.Add (g);
			Engine.Send (g, "Awake");
			return g;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			if (t > 0) {
				Engine.After (t, obj, () => Destroy (obj));
			} else {
				// The object tests false at once here, while Unity destroys it only after the
				// current Update loop, so it still tests true until then.
				obj.destroyed = true;
				(obj as GameObject)?.components.ForEach (c => c.destroyed = true);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.After (time, this, () => Engine.Call (this, methodName));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.After (time, this, () => {
				Engine.Call (this, methodName);
				InvokeRepeating (methodName, repeatRate, repeatRate);
			});
		}

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Engine.After ((routine.Current as WaitForSeconds)?.seconds ?? 0, this, () => StartCoroutine (routine));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1;
		public List<AudioClip> played = new List<AudioClip> ();

		public void Play ()
		{
			played.Add (clip);
		}

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity, torque;

		public void AddTorque (float torque)
		{
			this.torque += torque;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		static HashSet<(int, int)> ignored = new HashSet<(int, int)> ();

		static (int, int) Pair (int layer1, int layer2)
		{
			return (Math.Min (layer1, layer2), Math.Max (layer1, layer2));
		}

		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore = true)
		{
			if (ignore)
				ignored.Add (Pair (layer1, layer2));
			else
				ignored.Remove (Pair (layer1, layer2));
		}

		public static bool GetIgnoreLayerCollision (int layer1, int layer2)
		{
			return ignored.Contains (Pair (layer1, layer2));
		}
	}

	public static class Input
	{
		public static bool mouseButton;
		public static int touchCount;
		public static KeyCode keyUp;

		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouseButton;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return key == keyUp;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool quitting;
		public static string openedURL;
		internal static int next;

		public static void LoadLevel (int index)
		{
			next = index;
		}

		public static void Quit ()
		{
			quitting = true;
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
			Console.WriteLine ("open " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	// Unity's own part: the level's objects, game time with what waits on it, and the frame.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static Action<int> build;
		static double time;
		static List<(double due, Object owner, Action run)> timers = new List<(double, Object, Action)> ();

		internal static void After (float delay, Object owner, Action run)
		{
			timers.Add ((time + delay, owner, run));
		}

		internal static void Call (Object target, string method, params object[] args)
		{
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);
		}

		public static void Send (GameObject g, string message, params object[] args)
		{
			foreach (var b in g.components.OfType<MonoBehaviour> ().ToList ())
				if (b && b.enabled)
					Call (b, message, args);
		}

		public static void Load (int level)
		{
			objects.ForEach (o => Object.Destroy (o));
			objects.Clear ();
			timers.Clear ();
			Application.loadedLevel = level;
			Application.next = 0;
			build (level);
			objects.ToList ().ForEach (o => Send (o, "Awake"));
		}

		public static void Frame ()
		{
			time += Time.timeScale / 60.0;
			var scripts = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var b in scripts.Where (b => b && b.enabled && !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			// FixedUpdate runs once per 1/60 s frame here, while Unity runs it on its own fixed
			// step.
			foreach (var message in Time.timeScale > 0 ? new[] { "FixedUpdate", "Update" } : new[] { "Update" })
				foreach (var b in scripts.Where (b => b && b.enabled))
					Call (b, message);
			var due = timers.Where (t => t.due <= time).OrderBy (t => t.due).ToList ();
			timers.RemoveAll (t => t.due <= time);
			foreach (var t in due.Where (t => t.owner))
				t.run ();
			objects.RemoveAll (o => !o);
			if (Application.next > 0)
				Load (Application.next);
		}
	}
}
