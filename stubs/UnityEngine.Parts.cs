// Stand-in for the Unity engine's parts (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems), not
// Unity itself: time, saved data, the application, screen, cameras, input, physics, renderers, the GUI
// and the log, with only the members the scripts in src/ and the host use. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { English, Portuguese, Spanish }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Time
	{
		internal static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		public static int frameCount;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
		public static int GetInt(string key) => saved.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static string GetString(string key) => saved.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => saved[key] = value;
		public static void SetString(string key, string value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage;
		public static int loadedLevel;
		// The last address given to OpenURL; nothing is fetched.
		public static string openedURL;

		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}

		// Host: every root object not kept by DontDestroyOnLoad goes, then the level counts as loaded.
		public static void LoadLevel(int level)
		{
			foreach (var g in Engine.objects.Where(g => g.transform.parent == null && !g.kept).ToArray()) Engine.Remove(g);
			loadedLevel = level;
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static float dpi;
	}

	// Orthographic, looking along +z from its object's position.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int eventMask = -1;
		public float aspect => (float)Screen.width / Screen.height;

		public static Camera main => ((Camera[])FindObjectsOfType(typeof(Camera))).FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets the touches and the mouse; a button press lasts the one frame it is set for.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction / direction.magnitude; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	// Axis-aligned: the object's scale sizes it, its rotation is not followed.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal void Bounds(out float[] min, out float[] max)
		{
			Vector3 c = transform.position + Vector3.Scale(transform.lossyScale, center), h = Vector3.Scale(transform.lossyScale, size) / 2;
			min = new[] { c.x - Math.Abs(h.x), c.y - Math.Abs(h.y), c.z - Math.Abs(h.z) };
			max = new[] { c.x + Math.Abs(h.x), c.y + Math.Abs(h.y), c.z + Math.Abs(h.z) };
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static BoxCollider[] Colliders() => (BoxCollider[])Object.FindObjectsOfType(typeof(BoxCollider));

		// The nearest box in front of the ray's origin, on a layer in the mask (all but Ignore Raycast by default).
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask = ~(1 << 2))
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			foreach (var box in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				box.Bounds(out var min, out var max);
				float near = float.NegativeInfinity, far = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					if (direction[i] == 0)
					{
						if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
						continue;
					}
					float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near < hit.distance)
					hit = new RaycastHit { collider = box, distance = near, point = ray.origin + ray.direction * near };
			}
			return hit.collider != null;
		}

		// When a trigger starts to overlap another collider, both objects get OnTriggerEnter.
		internal static void CheckTriggers()
		{
			var all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in all.Where(c => c.isTrigger))
				foreach (var b in all.Where(b => b.gameObject != a.gameObject && !now.Contains((b, a)) && Overlap(a, b)))
					now.Add((a, b));
			foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToArray())
			{
				a.gameObject.Send("OnTriggerEnter", new object[] { b }, false);
				b.gameObject.Send("OnTriggerEnter", new object[] { a }, false);
			}
			touching = now;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			a.Bounds(out var aMin, out var aMax);
			b.Bounds(out var bMin, out var bMax);
			return Enumerable.Range(0, 3).All(i => aMin[i] < bMax[i] && bMin[i] < aMax[i]);
		}
	}

	public class Texture2D : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture2D mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle textArea = new GUIStyle();
	}

	// Immediate-mode GUI: y runs down from the top of the screen; what the last frame drew is kept in drawn.
	public static class GUI
	{
		public static readonly List<(Rect rect, string text)> drawn = new List<(Rect, string)>();

		public static bool Button(Rect rect, string text)
		{
			drawn.Add((rect, text));
			return Input.GetMouseButtonDown(0) && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static string TextArea(Rect rect, string text, GUIStyle style)
		{
			drawn.Add((rect, text));
			return text;
		}
	}

	// Gizmos are drawn only in the editor.
	public static class Gizmos
	{
		public static Color color;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}
