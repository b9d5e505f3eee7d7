// Stand-in for the Unity engine (not the engine itself): the host's part, which steps the engine a
// frame at a time, and the engine's clock, input, settings and log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Plays the part of the program that loads the scripts: Step runs one frame, Reset clears every
	/// object between runs. Keys, the platform and the screen size are set on Input, Application and
	/// Screen.
	/// </summary>
	public static class EngineHost
	{
		internal class Timer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
			internal float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double clock;
		internal static int frame;

		/// <summary>
		/// One frame of deltaTime real seconds, scaled by Time.timeScale: pending Start calls,
		/// FixedUpdate, Update, OnAnimatorIK, OnGUI, due Invokes and coroutines, then the destroys and
		/// the scene load asked for.
		/// </summary>
		public static void Step(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			frame++;
			foreach (var b in Behaviours())
				if (!b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (var method in new[] { "FixedUpdate", "Update", "OnAnimatorIK", "OnGUI" })
				foreach (var b in Behaviours())
					if (b.Running) b.Call(method);
			foreach (var t in timers.ToList())
				if (t.due <= clock + 1e-6 && timers.Contains(t))
				{
					if (t.rate >= 0) t.due += t.rate;
					else timers.Remove(t);
					t.owner.Call(t.method);
				}
			foreach (var c in coroutines.ToList())
				if (c.frame < frame && c.due <= clock + 1e-6 && coroutines.Contains(c)) c.Resume();
			Input.keysDown.Clear();
			foreach (var obj in destroyQueue.ToList()) End(obj);
			destroyQueue.Clear();
			if (SceneManager.pending is int scene)
			{
				SceneManager.pending = null;
				foreach (var root in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) End(root);
				SceneManager.active = scene;
			}
		}

		/// <summary>Steps the frames that make up the given real seconds.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (int i = (int)System.Math.Ceiling(seconds / deltaTime - 1e-3); i > 0; i--) Step(deltaTime);
		}

		public static void Reset()
		{
			foreach (var o in objects)
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			destroyQueue.Clear();
			timers.Clear();
			coroutines.Clear();
			clock = frame = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.keysDown.Clear();
			Application.platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.values.Clear();
			SceneManager.active = 0;
			SceneManager.pending = null;
		}

		static List<Behaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList();

		internal static void End(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (var g in go.Tree().ToList())
				{
					g.components.ForEach(Disable);
					g.destroyed = true;
					objects.Remove(g);
				}
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				Disable(c);
				c.gameObject.components.Remove(c);
			}
			timers.RemoveAll(t => t.owner.destroyed);
		}

		static void Disable(Component c)
		{
			if (c.gameObject.activeInHierarchy) (c as Behaviour)?.Sleep();
			c.destroyed = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>The keys pressed in the next frame, set by the host; cleared after it.</summary>
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>There is no browser here: the address is logged.</summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void LoadLevel(int index) => SceneManager.LoadScene(index);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) ? value : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
	}
}
