// Stand-in for the Unity engine (UnityEngine), which can't be had outside Unity: only the members
// that the scripts, the example and the tests use, doing plainly what Unity does. Engine.cs runs
// the frames; there is no renderer, sound device or browser, so those write to the log instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class SerializeField : Attribute { }

#pragma warning disable 660, 661
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : a.Equals(b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj)
		{
			// Destruction happens at once here; Unity waits until the end of the frame and also
			// destroys the children, which this leaves in the scene.
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				Engine.objects.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
			}
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			// Only this object's components are copied, while Unity clones the whole hierarchy.
			foreach (Component c in original.components.Where(c => !(c is Transform))) {
				Component k = c.Copy();
				if (k is MonoBehaviour m) m.awoken = m.started = false;
				copy.Attach(k);
			}
			return copy;
		}

		/// <summary>
		/// Unity also accepts a component and keeps its object; this cast throws for anything but a
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		// Awake (the first time) and OnEnable reach every object that this makes active, children too.
		public void SetActive(bool value)
		{
			HashSet<GameObject> before = new HashSet<GameObject>(Engine.objects.Where(o => o.activeInHierarchy));
			// Making an object inactive calls no OnDisable here, as Unity would.
			activeSelf = value;
			foreach (GameObject o in Engine.objects.ToArray())
				if (o.activeInHierarchy && !before.Contains(o))
					o.components.ToList().ForEach(c => c.Enable());
		}

		public T AddComponent<T>() where T : Component
		{
			T component = Activator.CreateInstance<T>();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy) component.Enable();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A message no component takes is ignored here; Unity by default logs an error.
		/// </summary>
		public void SendMessage(string methodName) => components.ToList().ForEach(c => Engine.Send(c, methodName));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual void Enable() { }
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		/// <summary>
		/// Setting parent keeps localPosition, so the world position moves; Unity's parent setter
		/// keeps the world position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1), eulerAngles;

		// A child turns with its parent about z, the only axis a 2D game turns about.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Turn(localPosition, parent.eulerAngles.z); }
			set { localPosition = parent == null ? value : Turn(value - parent.position, -parent.eulerAngles.z); }
		}

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double a = degrees * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override void Enable()
		{
			if (!awoken) {
				awoken = true;
				Engine.Send(this, "Awake");
			}
			Engine.Send(this, "OnEnable");
		}

		public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine, 0, false);

		public void Invoke(string methodName, float time) => Engine.StartCoroutine(this, Engine.Call(this, methodName), time, true);

		public static void print(object message) => Engine.Write(message.ToString());
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public struct Color
	{
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
	}

	// Art and sounds are blank placeholders that carry only a name.
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component { public Sprite sprite; }

	public class BoxCollider2D : Component { public Vector2 size = new Vector2(1, 1); }

	public class Rigidbody2D : Component { public Vector2 velocity; }

	public class Animator : Behaviour
	{
		/// <summary>
		/// Does nothing, where Unity sets the animator parameter.
		/// </summary>
		public void SetBool(string name, bool value) { }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5, aspect = 1;
		/// <summary>
		/// The first active camera here; Unity's main is the camera tagged MainCamera.
		/// </summary>
		public static Camera main => Object.FindObjectOfType<Camera>();
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;

		public void PlayOneShot(AudioClip clip) => Engine.Write("sound: " + clip.name);

		public void Play()
		{
			playing = true;
			PlayOneShot(clip);
		}

		public void Stop()
		{
			if (playing) Engine.Write("sound stops: " + clip.name);
			playing = false;
		}
	}

	// Kept in a small file in the working folder, so that a second start sees what the first stored.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= !File.Exists(file) ? new Dictionary<string, int>()
			: File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) => Engine.Load(Array.FindIndex(Engine.Scenes, s => s.name == name));
		public static void LoadLevel(int index) => Engine.Load(index);
		public static void OpenURL(string url) => Engine.Write("open: " + url);
		public static void Quit() => Engine.HasQuit = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Loads at once, tearing down the caller's scene mid-call; Unity loads it on the next
		/// frame.
		/// </summary>
		public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
	}
}

// Two scripts import the ads namespace and use nothing from it.
namespace UnityEngine.Advertisements { }
