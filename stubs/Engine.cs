// Stand-in for the Unity engine's own part, which the host (the example's scene, the tests) drives: the
// scene's objects, the frame loop on scaled time, and what a device would show, kept for the host to read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameLength = 0.02f;
		public static string scene, openedURL;
		public static bool quit;
		public static List<string> clipsPlayed = new List<string>();
		internal static float time;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<(Object owner, float due, Action act)> timers = new List<(Object, float, Action)>();

		// Unloads the scene and forgets all that a run left: time, preferences, input, outputs.
		public static void Reset()
		{
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			timers.Clear();
			clipsPlayed.Clear();
			PlayerPrefs.values.Clear();
			Input.keysHeld.Clear();
			ETCInput.axes.Clear();
			time = 0f;
			Time.timeScale = 1f;
			AudioListener.pause = false;
			scene = openedURL = null;
			quit = false;
		}

		// Runs frames for this many real seconds; game time passes at Time.timeScale.
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameLength); i++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			Time.deltaTime = frameLength * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> all = objects.Where(o => o.alive).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all.Where(b => !b.awake && b.gameObject.activeInHierarchy))
			{
				b.awake = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in all)
			{
				bool on = b.enabled && b.gameObject.activeInHierarchy;
				if (on && !b.on)
				{
					Call(b, "OnEnable");
				}
				b.on = on;
			}
			foreach (MonoBehaviour b in all.Where(b => !b.started && Running(b)))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (string message in new[] { "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour b in all.Where(b => b.started && Running(b)))
				{
					Call(b, message);
				}
			}
			// Due Invokes, coroutine steps and delayed Destroys, earliest first; a destroyed owner's are dropped.
			List<(Object owner, float due, Action act)> due = timers.Where(t => t.due <= time).OrderBy(t => t.due).ToList();
			timers.RemoveAll(t => t.due <= time);
			foreach ((Object owner, float _, Action act) in due)
			{
				if (owner)
				{
					act();
				}
			}
		}

		static bool Running(MonoBehaviour b) => b && b.on && b.enabled && b.gameObject.activeInHierarchy;

		internal static IEnumerable<GameObject> Live() => objects.Where(o => o.alive && o.activeInHierarchy);

		internal static void After(Object owner, float delay, Action act) => timers.Add((owner, time + delay, act));

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				After(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0f, () => Step(owner, routine));
			}
		}

		// Finds a method by name, public or private, as Unity does; a script's exception is not swallowed.
		internal static object Call(object target, string method, object arg = null)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}
	}
}
