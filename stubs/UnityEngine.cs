// Stand-in for the Unity engine, which can't run here and is not rebuilt: only the members the
// game's scripts call, and Engine, the host's side, which plays frames as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Takes a component off at once; a behaviour gets OnDisable.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// This stub takes the component off at once and ignores anything that is not a
			// Component. Unity defers destruction to the end of the frame, and it also destroys a
			// GameObject passed here.
			Component component = obj as Component;
			if (component == null || !component.gameObject.components.Remove(component))
			{
				return;
			}
			component.destroyed = true;
			if (component is MonoBehaviour)
			{
				Engine.Send((MonoBehaviour)component, "OnDisable");
			}
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();

		public string name;
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			all.Add(this);
		}

		public static GameObject Find(string name)
		{
			return all.Find(o => o.name == name);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (components.Find(c => require.type.IsInstanceOfType(c)) == null)
				{
					AddComponent(require.type);
				}
			}
			// No Awake or OnEnable is sent here. Unity calls both inside AddComponent, and only
			// Start waits for the next frame.
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
			{
				Engine.starting.Add((MonoBehaviour)component);
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool destroyed;

		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}
	}

	/// <summary>
	/// A child's position is its parent's position plus its localPosition; the parent's scale and
	/// rotation are not applied.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}

		public Vector3 right
		{
			get
			{
				double angle = rotation.eulerAngles.z * Math.PI / 180;
				return new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}

		public void Translate(Vector3 translation)
		{
			localPosition = localPosition + translation;
		}
	}

	public class Collider : Component
	{
	}

	/// <summary>
	/// Seen from the camera: a box of size times the object's scale, centred on the object, in x and y.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 half { get { return new Vector3(size.x * transform.localScale.x / 2, size.y * transform.localScale.y / 2, 0); } }

		internal bool Holds(Vector3 point, Vector3 margin)
		{
			Vector3 gap = point - transform.position;
			return Math.Abs(gap.x) <= half.x + margin.x && Math.Abs(gap.y) <= half.y + margin.y;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
		public int sortingOrder;
	}

	public class Material
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 GetTextureOffset(string name)
		{
			Vector2 offset;
			offsets.TryGetValue(name, out offset);
			return offset;
		}

		public void SetTextureOffset(string name, Vector2 offset)
		{
			offsets[name] = offset;
		}
	}

	public class ParticleSystem : Component
	{
		public bool played;

		public void Play()
		{
			played = true;
		}
	}

	public class AudioSource : Component
	{
		public bool played;

		public void Play()
		{
			played = true;
		}
	}

	public class Camera
	{
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// This stub returns the point unchanged, so screen and world coordinates coincide.
			// Unity's camera maps between them through its projection.
			return position;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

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

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// Holds the rotation as Euler angles: the game only turns about one axis at a time.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion { eulerAngles = axis * angle };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Atan2(float y, float x)
		{
			return (float)Math.Atan2(y, x);
		}

		public static float Repeat(float t, float length)
		{
			return t - (float)Math.Floor(t / length) * length;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Each frame is a fixed step of 0.02 s, so 50 frames make one second. In Unity, deltaTime
		/// varies from frame to frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Application
	{
		public static int loadedLevel;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	/// <summary>
	/// The host's side of the stand-in: a host makes GameObjects, sets Application.loadedLevel,
	/// Input.mousePosition and mouseHeld, and plays frames.
	/// </summary>
	public static class Engine
	{
		public static bool mouseHeld;
		static bool wasHeld;
		static GameObject pressed;
		internal static List<MonoBehaviour> starting = new List<MonoBehaviour>();
		static List<KeyValuePair<BoxCollider, BoxCollider>> touching = new List<KeyValuePair<BoxCollider, BoxCollider>>();
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float due;
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			MonoBehaviour[] fresh = starting.ToArray();
			starting.Clear();
			foreach (MonoBehaviour behaviour in fresh)
			{
				if (!behaviour.destroyed)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}

			if (mouseHeld && !wasHeld)
			{
				pressed = null;
				foreach (GameObject o in all())
				{
					BoxCollider box = o.GetComponent<BoxCollider>();
					// Here the press goes to the last object, in creation order, whose box holds
					// the pointer. Unity sends it to the collider that a ray from the camera hits
					// first.
					if (box != null && box.Holds(Input.mousePosition, Vector3.zero))
					{
						pressed = o;
					}
				}
				SendAll(pressed, "OnMouseDown");
			}
			else if (mouseHeld)
			{
				SendAll(pressed, "OnMouseDrag");
			}
			else if (wasHeld)
			{
				SendAll(pressed, "OnMouseUp");
			}
			wasHeld = mouseHeld;

			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject o in all())
			{
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (box != null)
				{
					boxes.Add(box);
				}
			}
			List<KeyValuePair<BoxCollider, BoxCollider>> now = new List<KeyValuePair<BoxCollider, BoxCollider>>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					KeyValuePair<BoxCollider, BoxCollider> pair = new KeyValuePair<BoxCollider, BoxCollider>(boxes[i], boxes[j]);
					if (!boxes[i].Holds(boxes[j].transform.position, boxes[j].half))
					{
						continue;
					}
					now.Add(pair);
					// Only OnTriggerEnter is sent here, and no Rigidbody is needed. Unity needs a
					// trigger collider and a Rigidbody, and it also sends OnTriggerExit when a
					// pair parts.
					if (!touching.Contains(pair))
					{
						SendAll(boxes[i].gameObject, "OnTriggerEnter", boxes[j]);
						SendAll(boxes[j].gameObject, "OnTriggerEnter", boxes[i]);
					}
				}
			}
			touching = now;

			foreach (GameObject o in all())
			{
				foreach (Component c in o.components.ToArray())
				{
					if (c is MonoBehaviour && ((MonoBehaviour)c).started && !c.destroyed)
					{
						Send((MonoBehaviour)c, "Update");
					}
				}
			}

			foreach (Routine routine in routines.ToArray())
			{
				if (routine.due <= Time.time)
				{
					routines.Remove(routine);
					Guard(() => Resume(routine.owner, routine.steps));
				}
			}
			Time.time += Time.deltaTime;
		}

		/// <summary>
		/// Destroys every object of the scene: each behaviour gets OnDisable while the scene still stands.
		/// </summary>
		public static void Unload()
		{
			foreach (GameObject o in all())
			{
				// Only OnDisable is sent here. Unity also calls OnDestroy on each behaviour when a
				// scene is unloaded.
				SendAll(o, "OnDisable");
			}
			foreach (GameObject o in all())
			{
				o.components.ForEach(c => c.destroyed = true);
			}
			GameObject.all.Clear();
			starting.Clear();
			touching.Clear();
			routines.Clear();
			pressed = null;
		}

		static GameObject[] all()
		{
			return GameObject.all.ToArray();
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator steps)
		{
			if (owner.destroyed || !steps.MoveNext())
			{
				return;
			}
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, steps = steps, due = Time.time + (wait == null ? Time.deltaTime : wait.seconds) });
		}

		static void SendAll(GameObject target, string message, params object[] args)
		{
			if (target == null)
			{
				return;
			}
			foreach (Component c in target.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
				{
					Send((MonoBehaviour)c, message, args);
				}
			}
		}

		/// <summary>
		/// Calls the behaviour's method of that name, if it has one; as in Unity, an exception is
		/// logged and the frame goes on.
		/// </summary>
		internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				Guard(() => method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null));
			}
		}

		static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
