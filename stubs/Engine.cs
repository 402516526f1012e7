// The stand-in engine's own driver, not Unity's API: the build-order scene list that the start
// fills, and the frame that Unity's player runs (Start, Update, coroutines, Invoke, physics,
// tweens). The start and the tests drive time with Frame and taps with Click alone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		public static (string name, Action build)[] Scenes;
		public static readonly List<string> Log = new List<string>();
		public static bool HasQuit { get; internal set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
			public bool invoked;
		}

		// A fresh start of the game: nothing is left of an earlier one but PlayerPrefs.
		public static void Begin()
		{
			objects.ToList().ForEach(Object.Destroy);
			Log.Clear();
			HasQuit = false;
			Time.timeScale = 1;
			Load(0);
		}

		// Loading destroys every object that DontDestroyOnLoad did not keep, then builds the scene.
		internal static void Load(int index)
		{
			objects.Where(o => !o.kept).ToList().ForEach(Object.Destroy);
			Application.loadedLevel = index;
			Scenes[index].build();
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in live.Where(b => !b.started)) {
				if (!Active(b)) continue;
				b.started = true;
				if (Send(b, "Start") is IEnumerator steps) b.StartCoroutine(steps);
			}
			foreach (MonoBehaviour b in live.Where(b => b.started))
				if (Active(b)) Send(b, "Update");

			// Coroutines stop with their object; an Invoke fires unless its object is destroyed.
			foreach (Routine r in routines.ToArray()) {
				if (r.invoked ? r.owner == null : !Active(r.owner)) routines.Remove(r);
				else if ((r.wait -= Time.deltaTime) <= 0) Resume(r);
			}
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
				body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
			Tween.Step(Time.deltaTime);
		}

		// A player's tap: it goes through only to an interactable button on an active object.
		public static bool Click(string name)
		{
			Button button = GameObject.Find(name)?.GetComponent<Button>();
			if (button == null || !button.interactable) return false;
			Safe(button.onClick.Invoke);
			return true;
		}

		static bool Active(Component c) => c != null && c.gameObject.activeInHierarchy;

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps, float wait, bool invoked)
		{
			Routine r = new Routine { owner = owner, steps = steps, wait = wait, invoked = invoked };
			routines.Add(r);
			if (wait <= 0) Resume(r);
		}

		static void Resume(Routine r)
		{
			bool more = false;
			Safe(() => more = r.steps.MoveNext());
			if (more) r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0;
			else routines.Remove(r);
		}

		internal static IEnumerator Call(Component target, string method)
		{
			Send(target, method);
			yield break;
		}

		// A message by name, private methods too; as in Unity, an exception is logged and the frame goes on.
		internal static object Send(Component target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			object result = null;
			if (m != null) Safe(() => result = m.Invoke(target, null));
			return result;
		}

		internal static void Safe(Action action)
		{
			try {
				action();
			} catch (Exception e) {
				Write("exception: " + (e.InnerException ?? e).Message);
			}
		}

		internal static void Write(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}
	}
}
