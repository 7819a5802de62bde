// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components, messages and the
// frame loop, with only the members the scripts in src/ and the host (example, tests) use. Engine is the
// host's side: it steps frames as Unity's player loop would and resets the world between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		// Takes effect at the end of the frame; a GameObject takes its children with it.
		public static void Destroy(Object o) => Engine.doomed.Add(o);

		public static void DontDestroyOnLoad(Object o)
		{
			// This walks up to the root and keeps it even when given a child, whereas Unity
			// applies DontDestroyOnLoad only to root objects and warns for any other.
			var t = (o as GameObject)?.transform ?? ((Component)o).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			var array = Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return (Object[])array;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public int layer;
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when a tag is set that
		/// is not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public AudioSource audio => GetComponent<AudioSource>();

		public void SetActive(bool value)
		{
			// Deactivating sends no OnDisable here, unlike Unity; it only clears enableSent so
			// that OnEnable is sent again on reactivation.
			active = value;
			if (value) Engine.Wake(transform);
			else foreach (var b in transform.Tree().SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>()) b.enableSent = false;
		}

		// A RectTransform takes the place of the plain Transform, as on a UI object.
		public T AddComponent<T>() where T : Component, new()
		{
			var c = Attach(new T());
			if (c is Transform t)
			{
				t.Replace(transform);
				components.Remove(transform);
				transform = t;
			}
			Engine.Wake(transform);
			return c;
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public void SendMessage(string method) => Send(method, null, true);
		public void SendMessage(string method, SendMessageOptions options) => Send(method, null, options == SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, object value) => Send(method, new[] { value }, true);

		internal void Send(string method, object[] args, bool require)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var b in components.OfType<MonoBehaviour>().ToArray())
					received |= b.Call(method, args ?? new object[0]);
			if (!received && require) Debug.LogError("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		const BindingFlags Messages = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		internal bool awoken, enableSent, started;
		readonly List<(float due, string method)> invokes = new List<(float, string)>();
		readonly List<(float due, IEnumerator routine)> routines = new List<(float, IEnumerator)>();
		public bool useGUILayout = true;

		public void Invoke(string method, float seconds) => invokes.Add((Time.time + seconds, method));

		// Calls the script's own method of that name, public or private, with the value or with none;
		// a method that returns IEnumerator runs on as a coroutine.
		internal bool Call(string method, params object[] args)
		{
			for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (var m in type.GetMethods(Messages))
				{
					int n = m.GetParameters().Length;
					if (m.Name != method || n > args.Length) continue;
					object result = null;
					try { result = m.Invoke(this, args.Take(n).ToArray()); }
					catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
					if (result is IEnumerator routine) Resume(routine);
					return true;
				}
			return false;
		}

		void Resume(IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}

		internal void RunDue()
		{
			foreach (var i in invokes.Where(i => i.due <= Time.time).ToArray())
			{
				invokes.Remove(i);
				if (!destroyed) Call(i.method);
			}
			foreach (var r in routines.Where(r => r.due <= Time.time).ToArray())
			{
				routines.Remove(r);
				if (!destroyed && gameObject.activeInHierarchy) Resume(r.routine);
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.rotation * Vector3.Scale(parent.lossyScale, localPosition) + parent.position;
			set => localPosition = parent == null ? value : Vector3.Scale(Quaternion.Inverse(parent.rotation) * (value - parent.position), Vector3.Inverse(parent.lossyScale));
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

		internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToArray().SelectMany(c => c.Tree()));

		internal void Replace(Transform old)
		{
			(localPosition, localScale, localRotation, children, parentTransform) = (old.localPosition, old.localScale, old.localRotation, old.children, old.parentTransform);
			foreach (var c in children) c.parentTransform = this;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(old)] = this;
		}
	}

	// Anchored at its parent's centre: the anchored position is the local position's x and y.
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get => localPosition;
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host's side of the engine: Unity's player loop, level loads and a clean world between tests.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();

		static MonoBehaviour[] Behaviours() => objects.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
		static bool Running(MonoBehaviour b) => b.awoken && b.enabled && b.gameObject.activeInHierarchy;

		// Awake, then OnEnable, for each script that has just become active.
		internal static void Wake(Transform root)
		{
			foreach (var b in root.Tree().SelectMany(t => t.gameObject.components.ToArray()).OfType<MonoBehaviour>())
			{
				if (!b.gameObject.activeInHierarchy) continue;
				if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
				if (!b.enableSent && b.enabled && b.gameObject.activeInHierarchy) { b.enableSent = true; b.Call("OnEnable"); }
			}
		}

		// One frame: Start where due, Update, OnGUI, due Invokes and coroutines, triggers, then destruction.
		public static void Step(float seconds)
		{
			// No FixedUpdate or LateUpdate is ever called in this stub, unlike Unity's player
			// loop.
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			var scripts = Behaviours().Where(Running).ToArray();
			foreach (var b in scripts.Where(b => !b.started && Running(b)))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (var b in scripts.Where(Running)) b.Call("Update");
			GUI.drawn.Clear();
			foreach (var b in scripts.Where(Running)) b.Call("OnGUI");
			foreach (var b in Behaviours()) b.RunDue();
			Physics.CheckTriggers();
			Input.mouseButtonDown = false;
			foreach (var o in doomed.ToArray()) Remove(o);
			doomed.Clear();
		}

		public static void Run(float seconds, float step = 0.02f)
		{
			for (float t = 0; t < seconds - step / 2; t += step) Step(step);
		}

		internal static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			if (!(o is GameObject g)) return;
			foreach (var t in g.transform.Tree().Reverse())
			{
				t.gameObject.destroyed = true;
				t.gameObject.components.ForEach(part => part.destroyed = true);
				objects.Remove(t.gameObject);
			}
			g.transform.parent = null;
		}

		public static void Reset()
		{
			foreach (var g in objects.ToArray()) Remove(g);
			doomed.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			PlayerPrefs.DeleteAll();
			Input.touches = new Touch[0];
			Input.mouseButtonDown = false;
			Input.mousePosition = default;
			Application.loadedLevel = 0;
			Application.systemLanguage = SystemLanguage.English;
			Application.openedURL = null;
			Screen.width = 1024;
			Screen.height = 768;
			GUI.drawn.Clear();
			UnityEngine.Cloud.Analytics.UnityAnalytics.sent.Clear();
		}
	}
}
