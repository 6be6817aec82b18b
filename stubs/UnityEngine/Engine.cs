// A stand-in for the Unity engine: time, input, device, assets, physics, GUI and the components
// that keep their state for the scripts. Nothing is rendered and no sound is made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, LeftControl }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	// Fed by the Driver. A touch also presses mouse button 0 at its point; points start bottom-left.
	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touches.Exists(t => t.phase == TouchPhase.Began); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touches.Exists(t => t.phase == TouchPhase.Ended); }
		public static Vector3 mousePosition { get { return touches.Count == 0 ? Vector3.zero : new Vector3(touches[0].position.x, touches[0].position.y, 0); } }
		// The device has no keyboard.
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
	}

	public enum iPhoneScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public enum iPhoneOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public static class iPhoneSettings { public static iPhoneScreenOrientation screenOrientation = iPhoneScreenOrientation.LandscapeLeft; }
	// The device's own orientation, set by the Driver.
	public static class iPhoneInput { public static iPhoneOrientation orientation { get; internal set; } = iPhoneOrientation.LandscapeLeft; }

	public static class Resources
	{
		// The prefab registered for the path, else a blank placeholder of the asked type named after the path.
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject prefab;
			if (systemTypeInstance == typeof(GameObject) && Scene.prefabs.TryGetValue(path, out prefab)) return prefab;
			string key = systemTypeInstance.Name + ":" + path;
			Object o;
			if (!Scene.placeholders.TryGetValue(key, out o))
			{
				o = systemTypeInstance == typeof(GameObject) ? new GameObject(path, false) : (Object)Activator.CreateInstance(systemTypeInstance);
				o.name = path;
				Scene.placeholders[key] = o;
			}
			return o;
		}
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class Material : Object
	{
		public Color color = Color.white;
		internal readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : new Vector2(1, 1); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[0];
		public void SetColors(Color start, Color end) { }
		public void SetWidth(float start, float end) { }
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
		public int positionCount { get { return positions.Length; } }
		internal override void Cloned() { positions = (Vector3[])positions.Clone(); }
	}

	public struct Particle
	{
		public Vector3 position;
		public Color color;
		public float size;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize, maxSize;
		Particle[] _particles = new Particle[0];
		public Particle[] particles { get { return (Particle[])_particles.Clone(); } set { _particles = (Particle[])value.Clone(); } }
		public void ClearParticles() { _particles = new Particle[0]; }
		public void Emit(int count)
		{
			int n = _particles.Length;
			Array.Resize(ref _particles, n + count);
			for (int i = n; i < _particles.Length; i++) { _particles[i].position = transform.position; _particles[i].color = Color.white; _particles[i].size = minSize; }
		}
	}

	public class Light : Behaviour { public Color color = Color.white; }

	// Silent; it keeps the clip it last played.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void PlayOneShot(AudioClip clip) { this.clip = clip; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public void Play() { }
	}

	public class Animation : Behaviour
	{
		string playing;
		public bool Play(string animation) { playing = animation; return true; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision
	{
		internal Collision(Transform other) { transform = other; }
		public Transform transform { get; private set; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Bounds bounds { get { return new Bounds(); } }
	}

	internal struct Bounds { public Vector3 min, max; }

	// Size in local units, scaled by the transform and aligned with the world axes.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2, p = transform.position;
				s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
				return new Bounds { min = p - s, max = p + s };
			}
		}
	}

	public static class Physics
	{
		// The nearest box that the ray enters within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Scene.Colliders())
			{
				Bounds b = c.bounds;
				float near = 0, far = float.PositiveInfinity;
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(v[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
					float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near <= best && near > 0)
				{
					best = near;
					hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		// The first enabled camera tagged MainCamera on an active object.
		public static Camera main
		{
			get
			{
				foreach (Transform t in Scene.All())
				{
					Camera c = t.GetComponent<Camera>();
					if (c != null && c.enabled && t.tag == "MainCamera") return c;
				}
				return null;
			}
		}
		// Through the camera's pose, with a 60 degree vertical field of view.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = Screen.height / 2f, k = (float)Math.Tan(30 * Mathf.Deg2Rad) / h;
			Vector3 d = new Vector3((position.x - Screen.width / 2f) * k, (position.y - h) * k, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle { public GUIStyleState normal = new GUIStyleState(); }

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text;
		public Font font;
		public Vector2 pixelOffset;
		Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
	}

	// Records what is drawn in the frame's list; rects start top-left.
	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, style); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Draw("Label", position, Name(image), style); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, text, style); }
		public static bool Button(Rect position, string text) { return Draw("Button", position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Draw("Button", position, text, style); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Draw("Button", position, Name(image), style); }

		static string Name(Object o) { return o ? o.name : ""; }
		static bool Draw(string kind, Rect r, string text, GUIStyle style)
		{
			string s = kind + " " + r + " \"" + text + "\"";
			if (style != null && style.normal.background) s += " on " + style.normal.background.name;
			Scene.drawn.Add(s);
			Vector3 m = Input.mousePosition;
			return kind == "Button" && Input.GetMouseButtonDown(0) && r.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}
}
