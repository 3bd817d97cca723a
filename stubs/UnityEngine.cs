// Stand-in for the Unity engine (UnityEngine), which is not in the commit and no registry serves:
// plain C# versions of the members that the game's scripts, the example and the tests call. The
// scene, components, lifecycle, input, materials, resources and IMGUI do their work for real; what
// a player would see or hear is written to stdout instead of drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: the scene, the player loop and the level builder. The
	/// example registers the build list and the builder, then runs frames.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static string[] levels = new string[0];
		public static Action<string> build;
		public static bool quit;

		/// <summary>
		/// One frame as Unity orders it: Start for new behaviours, then Update, then OnGUI.
		/// </summary>
		public static void frame(float step)
		{
			foreach (MonoBehaviour b in behaviours())
				if (!b.started && live(b)) { b.started = true; call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours())
				if (live(b)) call(b, "Update");
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in behaviours())
				if (live(b)) call(b, "OnGUI");
			Time.time += step;
		}

		static List<MonoBehaviour> behaviours()
		{
			return scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool live(Component c)
		{
			return c.gameObject.inScene && c.gameObject.components.Contains(c);
		}

		/// <summary>
		/// Calls a method found by name whatever its access; false when there is none. An
		/// exception in it is logged, as Unity logs it, and the frame goes on.
		/// </summary>
		internal static bool call(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + method + ")"); }
			return true;
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj is GameObject) { ((GameObject)obj).inScene = false; Engine.scene.Remove((GameObject)obj); }
			else if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject o = target is Component ? ((Component)target).gameObject : (GameObject)target;
			o.kept = true;
		}

		/// <summary>
		/// A scene copy "NAME(Clone)" of a GameObject with copies of its components, each woken.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)c.MemberwiseClone();
				if (clone is Renderer) ((Renderer)clone).material = ((Renderer)c).material.copy();
				copy.attach(clone);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool inScene, kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true) { }

		/// <summary>
		/// An object outside the scene is an asset, such as a loaded prefab: nothing finds it and
		/// its components do not wake.
		/// </summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			attach(new Transform());
			if (inScene) Engine.scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			if (typeof(T) == typeof(TextMesh) && renderer == null) AddComponent<Renderer>();
			return (T)attach(new T());
		}

		internal Component attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (inScene) Engine.call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the method on every component that has it; with none, Unity's error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToList())
				received |= Engine.call(c, methodName, value);
			if (!received) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.FirstOrDefault(o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>
	/// Texture slots by property name; the main* members are the "_MainTex" slot.
	/// </summary>
	public class Material
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		public Color color = new Color(1, 1, 1, 1);

		public Texture mainTexture { get { return textures.GetValueOrDefault("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return offsets.GetValueOrDefault("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return scales.GetValueOrDefault("_MainTex", new Vector2(1, 1)); } set { SetTextureScale("_MainTex", value); } }

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }

		internal Material copy()
		{
			Material m = new Material();
			foreach (var t in textures) m.textures[t.Key] = t.Value;
			foreach (var o in offsets) m.offsets[o.Key] = o.Value;
			foreach (var s in scales) m.scales[s.Key] = s.Value;
			m.color = color;
			return m;
		}
	}

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; Console.WriteLine("music played: " + clip.name); }
		public void Stop() { isPlaying = false; Console.WriteLine("music stopped: " + clip.name); }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound played: " + clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// An orthographic camera looking along +z, five units from the centre to the top of the view.
	/// </summary>
	public class Camera : Component
	{
		const float halfHeight = 5;
		public float aspect = (float)Screen.width / Screen.height;

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			float x = c.x + (position.x / Screen.width - 0.5f) * 2 * halfHeight * aspect;
			float y = c.y + (position.y / Screen.height - 0.5f) * 2 * halfHeight;
			return new Ray { origin = new Vector3(x, y, c.z) };
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float x = ((position.x - c.x) / (2 * halfHeight * aspect) + 0.5f) * Screen.width;
			float y = ((position.y - c.y) / (2 * halfHeight) + 0.5f) * Screen.height;
			return new Vector3(x, y, position.z - c.z);
		}
	}

	/// <summary>
	/// A ray from the camera, which looks along +z.
	/// </summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest BoxCollider in front of the ray's origin whose box the ray goes through.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.scene)
			{
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (box == null) continue;
				Vector3 c = o.transform.position;
				bool inside = Math.Abs(ray.origin.x - c.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - c.y) <= box.size.y / 2;
				float distance = c.z - box.size.z / 2 - ray.origin.z;
				if (inside && distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hitInfo.transform = o.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// Held keys, pointer presses and releases of this frame, set by the host before the frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<int> buttonsDown = new HashSet<int>();
		public static readonly HashSet<int> buttonsUp = new HashSet<int>();

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
	}

	public static class Time
	{
		public static float time;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		/// <summary>
		/// An int from min to max, max excluded; min when the range is empty.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}
	}

	public static class Debug
	{
		public static void LogWarning(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	/// <summary>
	/// Loads from the Resources folder beside the program: a Texture for a picture, a GameObject
	/// asset for a prefab, the same object on every load.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png")) asset = new Texture { name = path };
			else if (File.Exists(file + ".prefab")) asset = new GameObject(path, false);
			else return null;
			loaded[path] = asset;
			return asset;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Destroys the scene's objects but the kept ones and has the host build the level.
		/// </summary>
		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Engine.levels, name);
			if (index < 0)
			{
				Console.Error.WriteLine("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject o in Engine.scene.ToList())
				if (!o.kept) Object.Destroy(o);
			loadedLevel = index;
			Console.WriteLine("level loaded: " + name);
			Engine.build(name);
		}

		public static void Quit() { Engine.quit = true; Console.WriteLine("quit"); }
		public static void OpenURL(string url) { Console.WriteLine("URL opened: " + url); }
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + Vector3.text(x) + ", " + Vector3.text(y) + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return "(" + text(x) + ", " + text(y) + ", " + text(z) + ")"; }
		internal static string text(float v) { return (Math.Round(v, 3) + 0.0).ToString(); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return "(x:" + x.ToString("0.##") + ", y:" + y.ToString("0.##") + ", width:" + width.ToString("0.##") + ", height:" + height.ToString("0.##") + ")"; }
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyle
	{
		public string name = "";
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle style = customStyles.FirstOrDefault(s => s.name == styleName);
			if (style == null) Console.Error.WriteLine("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return style ?? new GUIStyle();
		}
	}

	/// <summary>
	/// Immediate-mode controls: each call is listed in the pass's drawn controls, and a button is
	/// true in the pass where the pointer is released inside it (GUI y runs from the top).
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static readonly List<string> drawn = new List<string>();

		public static void Box(Rect position, string text)
		{
			drawn.Add("Box " + position + " \"" + text + "\"");
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("Button " + style.name + " " + position + " \"" + text + "\"");
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}
}
