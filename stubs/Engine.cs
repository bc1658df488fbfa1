// Stand-in for the Unity engine (UnityEngine), not Unity itself: a plain scene of GameObjects with
// translation-only Transforms, and the loop that the host drives (Engine.Run). Only the members that
// the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// Copies the object, its children and their components.
		public static GameObject Instantiate(GameObject original)
		{
			return original.Clone(original.name + "(Clone)");
		}

		// As in Unity, an object goes at the end of the step, or once the delay has passed.
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.Schedule(t, null, obj.DestroyNow);
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		// There is one scene, so every object outlives the load.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.scene.Where(go => go.activeInHierarchy))
				foreach (Component c in go.components)
					if (c is T found)
						return found;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		private readonly bool inScene;

		public GameObject(string name) : this(name, true)
		{
		}

		// A prefab that Resources loads is not in the scene until it is instantiated.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform.gameObject = this;
			components.Add(transform);
			if (inScene)
				Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (inScene && c is MonoBehaviour b)
				Engine.Awaken(b);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		internal GameObject Clone(string cloneName)
		{
			GameObject copy = new GameObject(cloneName, true);
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components.Skip(1))
				copy.Add(c.Copy());
			foreach (Transform child in transform)
				child.gameObject.Clone(child.name).transform.Attach(copy.transform);
			return copy;
		}

		internal override void DestroyNow()
		{
			foreach (Transform child in transform)
				child.gameObject.DestroyNow();
			foreach (Component c in components)
				c.destroyed = true;
			destroyed = true;
			transform.Attach(null);
			Engine.scene.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	// Translation only: position is the parent's position plus localPosition.
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		// Keeps the world position, as Unity's SetParent does.
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			Attach(newParent);
			position = world;
		}

		internal void Attach(Transform newParent)
		{
			if (parent != null)
				parent.children.Remove(this);
			parent = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}

		public Transform FindChild(string childName)
		{
			return children.FirstOrDefault(c => c.name == childName);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the named method of this script, by reflection, once the delay has passed.
		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(time, this, () => Engine.Send(this, methodName));
		}

		// Runs to the first yield now; the loop resumes it once a step.
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Advance(this, routine);
		}
	}

	/// <summary>
	/// The host's part: what Unity's player loop does. Awake when a script is added, Start before its
	/// first step, FixedUpdate every 0.02 s of game time, then Invokes, coroutines and destroys that
	/// are due.
	/// </summary>
	public static class Engine
	{
		public const float fixedDeltaTime = 0.02f;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<(float due, Object owner, Action act)> timers = new List<(float, Object, Action)>();
		private static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		private static int steps;

		public static float time { get { return steps * fixedDeltaTime; } }

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / fixedDeltaTime); n > 0; n--)
				Step();
		}

		public static void Step()
		{
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in Live())
				Send(b, "FixedUpdate");
			steps++;
			foreach (var t in timers.Where(t => t.due <= time + 0.001f).ToList())
			{
				timers.Remove(t);
				if (t.owner == null || !t.owner.destroyed)
					Catch(t.act);
			}
			// A yielded WWW is already done (its request is sent when it is made), so every
			// coroutine goes on at the next step; one ends with its object.
			foreach (var c in coroutines.ToList())
			{
				coroutines.Remove(c);
				if (!c.owner.destroyed)
					Advance(c.owner, c.routine);
			}
		}

		// Empties the scene, the clock and the PlayerPrefs, for a new run in the same process.
		public static void Reset()
		{
			PlayerPrefs.ints.Clear();
			scene.Clear();
			behaviours.Clear();
			timers.Clear();
			coroutines.Clear();
			steps = 0;
		}

		private static List<MonoBehaviour> Live()
		{
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.Where(b => b.gameObject.activeInHierarchy).ToList();
		}

		internal static void Awaken(MonoBehaviour b)
		{
			behaviours.Add(b);
			Send(b, "Awake");
		}

		internal static void Schedule(float delay, Object owner, Action act)
		{
			timers.Add((time + delay, owner, act));
		}

		internal static void Advance(MonoBehaviour owner, IEnumerator routine)
		{
			bool more = false;
			Catch(() => more = routine.MoveNext());
			if (more)
				coroutines.Add((owner, routine));
		}

		internal static void Send(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				Catch(() => m.Invoke(b, null));
		}

		// As in Unity, an exception in a script is logged and the loop goes on.
		private static void Catch(Action act)
		{
			try
			{
				act();
			}
			catch (Exception e)
			{
				Debug.Log((e is TargetInvocationException ? e.InnerException : e).ToString());
			}
		}

		internal static Type FindType(string fullName)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).First(t => t != null);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			return current + toTarget * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Random
	{
		private static readonly System.Random rng = new System.Random();

		// The maximum is left out, as in Unity's int overload.
		public static int Range(int min, int max)
		{
			return rng.Next(min, max);
		}
	}

	/// <summary>
	/// Reads Resources/&lt;path&gt;.prefab: one line an object below the root, its path and then the
	/// full names of its component types. Load&lt;Sprite&gt; gives a Sprite where &lt;path&gt;.png exists.
	/// A missing file gives null.
	/// </summary>
	public static class Resources
	{
		private static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			string file = Path.Combine(Root, path + ".prefab");
			if (!File.Exists(file))
				return null;
			GameObject root = new GameObject(Path.GetFileName(path), false);
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 0)
					continue;
				string[] names = parts[0].Split('/');
				Transform parent = root.transform;
				foreach (string n in names.Take(names.Length - 1))
					parent = parent.FindChild(n);
				GameObject go = new GameObject(names[names.Length - 1], false);
				go.transform.Attach(parent);
				foreach (string type in parts.Skip(1))
					go.Add((Component)Activator.CreateInstance(Engine.FindType(type)));
			}
			return root;
		}

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) != typeof(Sprite))
				return Load(path) as T;
			return File.Exists(Path.Combine(Root, path + ".png")) ? new Sprite { name = Path.GetFileName(path) } as T : null;
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Debug.Log("AudioSource on " + name + " plays " + (clip == null ? "nothing" : clip.name));
		}
	}

	// In memory, for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		// The game's target.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
