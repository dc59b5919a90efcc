// A plain stand-in for the Unity engine (old API), not the engine: only the members that the game's
// scripts call. No physics and no rendering. Engine.Frame plays the engine's player loop; the host
// (example/ and tests/) sets the screen, platform and input, and plays physics by setting wheel rpm
// and body velocity and calling the trigger and collision messages itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Only components are destroyed by the scripts.
		public static void Destroy(Object obj)
		{
			// The cast throws for anything that is not a Component, and the removal is immediate.
			// Unity accepts any Object and destroys it after the current Update loop.
			Component component = (Component)obj;
			component.gameObject.components.Remove(component);
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }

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
			Engine.Resume(routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localPosition;
		/// <summary>
		/// Here forward, position and localPosition are independent fields. In Unity, rotation sets
		/// forward, and localPosition follows the parent.
		/// </summary>
		public Vector3 forward = new Vector3(0, 0, 1);
	}

	public class Animation : Component
	{
		public string playing;
		public bool isPlaying;

		public void Play(string clip)
		{
			playing = clip;
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	// pixelInset is in screen pixels here, not offset by the object's position.
	public class GUITexture : Component
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 point)
		{
			return point.x >= pixelInset.x && point.x < pixelInset.x + pixelInset.width
				&& point.y >= pixelInset.y && point.y < pixelInset.y + pixelInset.height;
		}
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float rpm;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public Vector3 velocity;
	}

	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class AudioSource : Component
	{
		public float pitch = 1;
		public AudioClip played;

		public void PlayOneShot(AudioClip clip)
		{
			played = clip;
		}
	}

	public class AudioClip : Object
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Collision
	{
		public Collider collider;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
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

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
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

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }

		// The shortest turn from one angle to another, in -180..180 degrees.
		public static float DeltaAngle(float current, float target)
		{
			float delta = (target - current) % 360;
			if (delta > 180)
				delta -= 360;
			if (delta < -180)
				delta += 360;
			return delta;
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
		/// Every frame is a fixed 0.02 s here, while Unity's deltaTime varies from frame to frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public enum RuntimePlatform
	{
		WindowsPlayer, Android, IPhonePlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";
		public static string openedURL;

		public static void OpenURL(string url)
		{
			openedURL = url;
		}

		// The level is loaded at the end of the frame, as the engine does.
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key) { return prefs.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static int GetInt(string key, int defaultValue) { return prefs.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host before each frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static int mouseButtonDown = -1;

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == mouseButtonDown;
		}
	}

	/// <summary>
	/// The engine's player loop. Each Frame: Start once on new behaviours of active objects, then
	/// FixedUpdate, Update, the coroutines whose wait is over and LateUpdate; a level asked for is
	/// loaded at the end, the host's sceneLoader building it.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		public static Action<string> sceneLoader;
		internal static string levelToLoad;
		static List<KeyValuePair<IEnumerator, float>> coroutines = new List<KeyValuePair<IEnumerator, float>>();

		// A fresh run of the game, for the tests.
		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			levelToLoad = null;
			PlayerPrefs.DeleteAll();
			Application.openedURL = null;
			Input.mouseButtonDown = -1;
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started)
				{
					behaviour.started = true;
					// No Awake or OnEnable is ever sent, unlike Unity.
					Send(behaviour, "Start");
				}
			// FixedUpdate runs exactly once per frame here. Unity runs it as many times as the
			// fixed timestep fits, which can be none.
			Send("FixedUpdate");
			Send("Update");
			foreach (KeyValuePair<IEnumerator, float> coroutine in coroutines.ToArray())
				if (coroutine.Value <= Time.time)
				{
					coroutines.Remove(coroutine);
					Resume(coroutine.Key);
				}
			Send("LateUpdate");
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		// Loads a scene into the emptied engine: the first one, or the one LoadLevel asked for.
		public static void Load(string level)
		{
			Application.loadedLevelName = level;
			// Objects of the old scene get no OnDestroy, unlike Unity.
			scene.Clear();
			coroutines.Clear();
			sceneLoader(level);
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + (wait != null ? wait.seconds : 0)));
			}
		}

		static MonoBehaviour[] Behaviours()
		{
			return scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started)
					Send(behaviour, message);
		}

		static void Send(MonoBehaviour behaviour, string message)
		{
			// GetMethod with only a name and types finds public methods alone, so private Update
			// or Start methods are never called here. Unity calls them too.
			System.Reflection.MethodInfo method = behaviour.GetType().GetMethod(message, Type.EmptyTypes);
			if (method != null)
				method.Invoke(behaviour, null);
		}
	}
}
