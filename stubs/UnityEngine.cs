// Stand-in for the Unity engine: vector math, scene objects and their components, input, time, saved values,
// and the engine's own part that nothing in src/ does: the frame step (Engine.Step) and the trigger events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		// The object leaves the scene at the end of the step.
		public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

		// Clones the object and its components, fields copied, as "<name>(Clone)".
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Only the root's components are copied, and shallowly: children are left behind and
			// reference fields still point where the original's did, whereas Unity clones the
			// whole hierarchy and points references inside it at the copies.
			foreach (Component component in original.components.Skip(1))
			{
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => this.gameObject.transform;

		public string tag => this.gameObject.tag;

		public Rigidbody rigidbody => this.GetComponent<Rigidbody>();

		public Camera camera => this.GetComponent<Camera>();

		public AudioSource audio => this.GetComponent<AudioSource>();

		public bool CompareTag(string tag) => this.gameObject.tag == tag;

		public T GetComponent<T>() where T : Component => this.gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Send(string callback, params object[] args)
		{
			this.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		internal bool activeInHierarchy => this.activeSelf && (this.transform.parent is null || this.transform.parent.gameObject.activeInHierarchy);

		public Transform transform => (Transform)this.components[0];

		public void SetActive(bool value) => this.activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			this.components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => this.components.OfType<T>().FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	// A child moves and turns with its parent.
	public class Transform : Component
	{
		private Transform parentTransform;

		private Vector3 localPosition;

		private Quaternion localRotation = Quaternion.identity;

		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => this.parentTransform is null ? this.localPosition : this.parentTransform.position + this.parentTransform.rotation * this.localPosition;
			set => this.localPosition = this.parentTransform is null ? value : this.parentTransform.rotation.inverse * (value - this.parentTransform.position);
		}

		public Quaternion rotation
		{
			get => this.parentTransform is null ? this.localRotation : this.parentTransform.rotation * this.localRotation;
			set => this.localRotation = this.parentTransform is null ? value : this.parentTransform.rotation.inverse * value;
		}

		public Vector3 eulerAngles
		{
			get => this.rotation.eulerAngles;
			set => this.rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Transform parent
		{
			get => this.parentTransform;
			set
			{
				Vector3 position = this.position;
				Quaternion rotation = this.rotation;
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
				this.position = position;
				this.rotation = rotation;
			}
		}

		public Transform FindChild(string name) => this.children.FirstOrDefault(child => child.gameObject.name == name);
	}

	// A box of the given size about the object's position, for trigger overlaps.
	public class Collider : Component
	{
		public bool isTrigger;

		public Vector3 size = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// These boxes stay aligned with the world axes and ignore rotation, unlike Unity's box
		/// colliders, which turn with their objects.
		/// </summary>
		internal bool Overlaps(Collider other)
		{
			Vector3 gap = this.transform.position - other.transform.position;
			Vector3 reach = (this.size + other.size) * 0.5f;
			return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;

		public bool isKinematic;
	}

	public class Camera : Behaviour
	{
	}

	public class Light : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	// Plays nothing aloud: it keeps the clip it was given and whether it was told to play.
	public class AudioSource : Behaviour
	{
		public bool mute;

		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play() => this.isPlaying = true;
	}

	public class HideInInspectorAttribute : Attribute
	{
	}

	public struct Touch
	{
		public TouchPhase phase;

		public Vector2 position;

		public Vector2 deltaPosition;
	}

	public enum TouchPhase
	{
		Began,
		Moved
	}

	// The player's hand: the example and the tests set it.
	public static class Input
	{
		public static Vector3 acceleration;

		public static Touch[] touches = new Touch[0];

		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static readonly bool[] mouseButtons = new bool[3];

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];

		/// <summary>
		/// An axis never set reads 0 here, while Unity throws an ArgumentException for an axis
		/// missing from its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

		public static bool GetMouseButton(int button) => mouseButtons[button];
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public enum SystemLanguage
	{
		English,
		Russian
	}

	public static class Application
	{
		/// <summary>
		/// A field that can be assigned, read once from the current UI culture; Unity's is a
		/// read-only property.
		/// </summary>
		public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;

		public static int loadedLevel { get; private set; }

		// Clears the scene; the caller builds the level's objects.
		public static void LoadLevel(int index)
		{
			Engine.scene.Clear();
			Engine.touching.Clear();
			Engine.doomed.Clear();
			loadedLevel = index;
		}
	}

	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject>();

		internal static readonly List<GameObject> doomed = new List<GameObject>();

		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// One frame: Awake and Start for the scripts new to the scene, FixedUpdate, the trigger
		// events, Update and LateUpdate; then the destroyed objects leave.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> fresh;
			while ((fresh = Scripts().Where(script => !script.started).ToList()).Count > 0)
			{
				fresh.ForEach(script => { script.started = true; script.Send("Awake"); });
				fresh.ForEach(script => script.Send("Start"));
			}
			// FixedUpdate runs exactly once per step, with deltaTime the whole step, where Unity
			// runs it on a fixed timestep, none or several times a frame.
			Send("FixedUpdate");
			List<Collider> boxes = Active().SelectMany(o => o.components.OfType<Collider>()).ToList();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					// Any overlapping pair with a trigger gets events here, while Unity also needs
					// a Rigidbody on one of them; a pair that parts just drops out of touching,
					// with no OnTriggerExit, which Unity sends.
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
					{
						string callback = touching.Add((boxes[i], boxes[j])) ? "OnTriggerEnter" : "OnTriggerStay";
						Tell(boxes[i], callback, boxes[j]);
						Tell(boxes[j], callback, boxes[i]);
					}
					else
					{
						touching.Remove((boxes[i], boxes[j]));
					}
				}
			}
			Send("Update");
			Send("LateUpdate");
			for (int i = 0; i < doomed.Count; i++)
			{
				doomed[i].destroyed = true;
				scene.Remove(doomed[i]);
				doomed.AddRange(doomed[i].transform.children.Select(child => child.gameObject));
			}
			doomed.Clear();
		}

		private static IEnumerable<GameObject> Active() => scene.ToList().Where(o => o.activeInHierarchy);

		private static IEnumerable<MonoBehaviour> Scripts() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(script => script.enabled);

		private static void Send(string callback)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				script.Send(callback);
			}
		}

		private static void Tell(Collider box, string callback, Collider other)
		{
			foreach (MonoBehaviour script in box.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				script.Send(callback, other);
			}
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 way = target - current;
			float length = way.N.Length();
			return length <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / length);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0f, 1f);

		internal N.Vector3 N => new N.Vector3(this.x, this.y, this.z);
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

		public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	public struct Quaternion
	{
		internal N.Quaternion q;

		internal static readonly Quaternion identity = new Quaternion { q = N.Quaternion.Identity };

		// Turns about z, then x, then y, as Unity does.
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			N.Vector3 v = N.Vector3.Transform(point.N, rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}

		internal Quaternion inverse => new Quaternion { q = N.Quaternion.Inverse(this.q) };

		// The angles that Euler takes, each read back within 0..360.
		internal Vector3 eulerAngles
		{
			get
			{
				N.Matrix4x4 m = N.Matrix4x4.CreateFromQuaternion(this.q);
				return new Vector3(Degrees(MathF.Asin(Mathf.Clamp(-m.M32, -1f, 1f))), Degrees(MathF.Atan2(m.M31, m.M33)), Degrees(MathF.Atan2(m.M12, m.M22)));
			}
		}

		private static float Degrees(float radians)
		{
			float angle = MathF.Round(radians / Mathf.Deg2Rad, 4) % 360f;
			return angle < 0f ? angle + 360f : angle;
		}
	}

	public static class Mathf
	{
		internal const float Deg2Rad = MathF.PI / 180f;

		public static float Abs(float f) => Math.Abs(f);

		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}
