// Stand-in for the Unity engine (not the engine itself): objects, components and the messages
// the engine sends them, with only the members that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null and tests false, as in the engine.
		public static implicit operator bool(Object obj) => !(obj is null) && !obj.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj)
		{
			if (obj) EngineHost.destroyQueue.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj) EngineHost.End(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return EngineHost.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
		{
			// Only a GameObject original is handled: for a component, source is null and cloning
			// throws, whereas Unity copies the component's object and returns the copied
			// component.
			var source = original as GameObject;
			var copy = Clone(source, parent);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(source.activeSelf);
			return copy as T;
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name);
			copy.SetActive(false);
			copy.tag = original.tag;
			copy.transform.SetParent(parent);
			foreach (var c in original.components.Where(c => !(c is Transform)))
				copy.Attach(c.Copy());
			foreach (var child in original.transform.children)
				Clone(child.gameObject, copy.transform).SetActive(child.gameObject.activeSelf);
			return copy;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = Attach(new Transform());
			EngineHost.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Every object below whose activeInHierarchy changes gets Awake (the first time) and OnEnable,
		/// or OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			var tree = Tree().ToList();
			var was = tree.Select(g => g.activeInHierarchy).ToList();
			active = value;
			for (int i = 0; i < tree.Count; i++)
				foreach (var b in tree[i].components.OfType<Behaviour>().ToList())
					if (tree[i].activeInHierarchy != was[i] && tree[i].activeInHierarchy == value)
					{
						if (value) b.Wake(); else b.Sleep();
					}
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (var child in transform.children.ToList())
				foreach (var g in child.gameObject.Tree())
					yield return g;
		}

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = Attach(new T());
			if (activeInHierarchy) (component as Behaviour)?.Wake();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>Calls the named method, whatever its access, on every MonoBehaviour of an active object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				received |= b.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any tag string is accepted and an unmatched one gives null, unlike Unity, which
			// throws for a tag not defined in the project.
			return EngineHost.objects.FirstOrDefault(o => o.activeInHierarchy && o.CompareTag(tag));
		}
	}

	public class Component : Object
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		internal virtual Component Copy() => (Component)MemberwiseClone();

		/// <summary>Finds the method by name as the engine does: the most derived one wins, private included.</summary>
		internal bool Call(string methodName, object value = null)
		{
			var key = (GetType(), methodName);
			if (!methods.TryGetValue(key, out var method))
			{
				for (var t = GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method == null) return false;
			try
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				// The script's exception leaves Step and stops the run, whereas Unity logs it and
				// carries on with the frame.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool Running => started && isEnabled && !destroyed && gameObject.activeInHierarchy;

		internal void Wake()
		{
			if (!gameObject.activeInHierarchy) return;
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (isEnabled && gameObject.activeInHierarchy) Call("OnEnable");
		}

		internal void Sleep()
		{
			if (awoken && isEnabled) Call("OnDisable");
			EngineHost.coroutines.RemoveAll(c => c.owner == this);
		}

		internal override Component Copy()
		{
			var copy = (Behaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			EngineHost.timers.Add(new EngineHost.Timer { owner = this, method = methodName, due = EngineHost.clock + time, rate = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.timers.Add(new EngineHost.Timer { owner = this, method = methodName, due = EngineHost.clock + time, rate = repeatRate });
		}

		/// <summary>Runs the routine up to its first yield now; the host resumes it on later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The coroutine starts even on an inactive object, where Unity refuses it with an
			// error.
			var coroutine = new Coroutine { owner = this, routine = routine };
			EngineHost.coroutines.Add(coroutine);
			coroutine.Resume();
			return coroutine;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double due;
		internal int frame;

		internal void Resume()
		{
			if (!routine.MoveNext())
			{
				EngineHost.coroutines.Remove(this);
				return;
			}
			frame = EngineHost.frame;
			// Only WaitForSeconds is understood: any other yield, such as a nested routine, just
			// waits for the next frame, while Unity waits for the nested routine to finish.
			due = EngineHost.clock + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
