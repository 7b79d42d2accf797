// Stand-in for the Unity engine (UnityEngine): the player loop, scenes, input, preferences,
// resources and physics queries, and Host, through which the host program (example/) plays
// Unity's part: it registers scenes and prefabs, gives input and runs frames. Not the engine;
// see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timed { public MonoBehaviour target; public string method; public double at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Timed> invokes = new List<Timed>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Component> toWake = new List<Component>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<string, bool>> triggers = new List<KeyValuePair<string, bool>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool loading, prefabMode;
		static int pendingLevel = -1;
		internal static int frame;
		internal static double clock;

		/// <summary>Every line printed: Debug output and what the stand-in services show.</summary>
		public static readonly List<string> Output = new List<string>();
		/// <summary>The controls drawn by the last GUI pass, as "Kind: text".</summary>
		public static readonly List<string> Drawn = new List<string>();
		public static bool QuitRequested { get; internal set; }

		public static void Print(string line) { Output.Add(line); Console.WriteLine(line); }

		/// <summary>Registers a scene; the first one registered is build index 0.</summary>
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Builds a prefab, outside the scene, that Resources.Load finds under path.</summary>
		public static void AddPrefab(string path, Func<GameObject> build)
		{
			prefabMode = true;
			try { Resources.prefabs[path] = build(); } finally { prefabMode = false; }
		}

		/// <summary>The player's car enters (or leaves) the trigger object of that name on the next frame.</summary>
		public static void Trigger(string name, bool enter) { triggers.Add(new KeyValuePair<string, bool>(name, enter)); }

		/// <summary>On the next frame: presses the button or toggle whose text or texture name is text.</summary>
		public static void Click(string text) { GUI.click = text; }
		/// <summary>On the next frame: types text into the text field drawn.</summary>
		public static void Type(string text) { GUI.typed = text; }
		/// <summary>On the next frame: moves the slider drawn to value.</summary>
		public static void Slide(float value) { GUI.slide = value; }

		/// <summary>Forgets every scene, prefab, object and preference, and the ad service's start: a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) g.DestroyTree();
			objects.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); toWake.Clear();
			scenes.Clear(); triggers.Clear(); Resources.prefabs.Clear(); Output.Clear(); Drawn.Clear();
			PlayerPrefs.Open(null);
			I2.Loc.LocalizationManager.Forget();
			Advertisements.Advertisement.isInitialized = false;
			pendingLevel = -1; Time.timeScale = 1; QuitRequested = false;
			Application.internetReachability = NetworkReachability.NotReachable;
			GUI.EndFrame();
		}

		/// <summary>One frame of the player loop, 1/50 s times Time.timeScale.</summary>
		public static void Frame()
		{
			frame++;
			if (pendingLevel >= 0) LoadNow();
			Time.deltaTime = 0.02f * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour b in Running(false))
			{
				b.started = true;
				IEnumerator routine = Call(b, "Start") as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			// FixedUpdate and the body step run once per frame here, and not at all while
			// timeScale is 0; Unity runs FixedUpdate at its fixed rate, zero or several times a
			// frame.
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				foreach (Rigidbody r in Live().SelectMany(g => g.components).OfType<Rigidbody>())
				{
					// A body only moves by the force added to it: there is no gravity, drag or
					// collision, whereas Unity's Rigidbody uses gravity by default.
					r.velocity += r.force * (0.02f / r.mass);
					r.transform.position += r.velocity * 0.02f;
					r.force = Vector3.zero;
				}
			}
			foreach (var t in triggers.ToList()) Touching(t.Key, t.Value);
			triggers.Clear();
			Camera cam = Input.Touches.Count > 0 ? Camera.main : null;
			RaycastHit hit;
			// Every touch of the frame sends OnMouseUp, whatever its phase, and OnMouseDown is
			// never sent; Unity sends OnMouseUp when a press is released.
			foreach (Touch touch in Input.touches)
				if (cam && Physics.Raycast(cam.ScreenPointToRay(touch.position), out hit) && hit.collider)
					Send(hit.collider.gameObject.components, "OnMouseUp", null);
			Each("Update");
			foreach (Timed t in invokes.Where(t => clock >= t.at - 1e-6).ToList())
			{
				invokes.Remove(t);
				if (t.target) Call(t.target, t.method);
			}
			// A coroutine stops here only once its owner is destroyed; Unity also stops it when
			// the owner's GameObject is deactivated.
			foreach (Coroutine co in coroutines.Where(c => c.frame < frame && clock >= c.wakeAt - 1e-6).ToList())
				if (co.owner) Step(co); else coroutines.Remove(co);
			Drawn.Clear();
			// OnGUI is called once per frame here; Unity calls it several times a frame, once for
			// each GUI event such as layout and repaint.
			foreach (MonoBehaviour b in Running(true))
				if (b && b.enabled && b.gameObject.activeInHierarchy)
				{
					GUI.BeginPass();
					Call(b, "OnGUI");
				}
			GUI.EndFrame();
			Input.Clear();
			foreach (Object o in destroyQueue.ToList()) Object.DestroyImmediate(o);
			destroyQueue.Clear();
			objects.RemoveAll(g => g.destroyed);
		}

		static void Touching(string name, bool enter)
		{
			GameObject zone = GameObject.Find(name), car = GameObject.FindGameObjectWithTag("Player");
			if (!zone || !car || !zone.collider || !zone.collider.enabled)
			{
				Print("(no trigger " + name + " to " + (enter ? "enter" : "exit") + ")");
				return;
			}
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			Send(zone.components, message, car.collider);
			Send(car.components, message, zone.collider);
		}

		static void LoadNow()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.Where(g => !g.keep).ToList()) g.DestroyTree();
			objects.RemoveAll(g => g.destroyed);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			loading = true;
			try { scenes[index].Value(); } finally { loading = false; }
			List<Component> wake = toWake.ToList();
			toWake.Clear();
			foreach (Component c in wake) Wake(c);
		}

		internal static void Load(int index) { pendingLevel = index; }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static int SceneCount { get { return scenes.Count; } }

		internal static void Add(GameObject go)
		{
			if (prefabMode) return;
			go.inScene = true;
			objects.Add(go);
		}

		internal static void Spawn(GameObject root)
		{
			foreach (GameObject g in root.Tree(true)) Add(g);
			foreach (GameObject g in root.Tree(false))
				foreach (Component c in g.components.ToList()) Wake(c);
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }

		static IEnumerable<MonoBehaviour> Running(bool started)
		{
			return Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled && b.awake && b.started == started && b).ToList();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Running(true))
				if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, method);
		}

		internal static void Wake(Component c)
		{
			if (loading) { toWake.Add(c); return; }
			if (c.awake || !c.gameObject.activeInHierarchy) return;
			c.awake = true;
			Call(c, "Awake");
			if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnEnable");
		}

		internal static void Gone(Component c)
		{
			// Only OnDestroy is sent; Unity sends OnDisable first to an enabled behaviour that is
			// destroyed.
			if (c.awake && !c.destroyed) Call(c, "OnDestroy");
			c.destroyed = true;
		}

		internal static void Wake(GameObject go)
		{
			foreach (GameObject g in go.Tree(false))
				foreach (Component c in g.components.ToList())
					if (!c.awake) Wake(c);
					else if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnEnable");
		}

		// Finds a message by name, as the engine does: any visibility, on the class or a base class.
		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[key] = m;
		}

		internal static object Call(Component c, string method, object value = null)
		{
			MethodInfo m = Find(c.GetType(), method);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal static bool Send(List<Component> components, string method, object value)
		{
			bool heard = false;
			foreach (Component c in components.ToList())
				if (c && Find(c.GetType(), method) != null) { heard = true; Call(c, method, value); }
			return heard;
		}

		internal static void Step(Coroutine co)
		{
			try
			{
				while (co.stack.Count > 0)
				{
					IEnumerator e = co.stack.Peek();
					if (!e.MoveNext()) { co.stack.Pop(); continue; }
					if (e.Current is IEnumerator) { co.stack.Push((IEnumerator)e.Current); continue; }
					// Any other yielded value, a Coroutine included, waits one frame here; Unity
					// waits on a yielded Coroutine until it has finished.
					WaitForSeconds wait = e.Current as WaitForSeconds;
					co.wakeAt = clock + (wait == null ? 0 : wait.seconds);
					co.frame = frame;
					if (!coroutines.Contains(co)) coroutines.Add(co);
					return;
				}
			}
			catch (Exception ex) { Debug.LogException(ex); }
			coroutines.Remove(co);
		}

		// Points the copies' references to objects of the copied hierarchy at their copies.
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = f.GetValue(c) as Object;
					Object copy;
					if (!ReferenceEquals(value, null) && map.TryGetValue(value, out copy)) f.SetValue(c, copy);
				}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability { get; set; }

		public static void LoadLevel(string name)
		{
			int index = Host.SceneIndex(name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else Host.Load(index);
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.SceneCount) Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else Host.Load(index);
		}

		public static void Quit() { Host.Print("Application.Quit"); Host.QuitRequested = true; }
		public static void OpenURL(string url) { Host.Print("OpenURL: " + url); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; }
		static Time() { timeScale = 1; }
	}

	public enum KeyCode { None, R }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>What the player holds during the next frame; the host sets it, the frame clears it.</summary>
	public static class Input
	{
		public static readonly HashSet<string> Keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		public static readonly HashSet<string> Buttons = new HashSet<string>();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static readonly List<Touch> Touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) { return Keys.Contains(key.ToString()); }
		public static bool GetKeyDown(string name) { return Keys.Contains(name); }
		public static bool GetButtonDown(string name) { return Buttons.Contains(name); }
		public static float GetAxis(string name) { float v; return Axes.TryGetValue(name, out v) ? v : 0; }
		public static Touch[] touches { get { return Touches.ToArray(); } }

		internal static void Clear() { Keys.Clear(); Buttons.Clear(); Axes.Clear(); Touches.Clear(); }
	}

	/// <summary>Kept in a file between runs when the host names one, else in memory.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			values = path != null && File.Exists(path)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
				: new Dictionary<string, string>();
		}

		public static IEnumerable<KeyValuePair<string, string>> All { get { return values.OrderBy(v => v.Key); } }

		static void Set(string key, string typed)
		{
			string old;
			if (values.TryGetValue(key, out old) && old == typed) return;
			values[key] = typed;
			// Each change is written to the file at once; Unity keeps changes in memory until
			// PlayerPrefs.Save is called or the application quits.
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
		}

		static string Get(string key, char type)
		{
			string v;
			return values.TryGetValue(key, out v) && v[0] == type ? v.Substring(2) : null;
		}

		public static void SetString(string key, string value) { Set(key, "s:" + value); }
		public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { return Get(key, 's') ?? ""; }
		public static int GetInt(string key) { string v = Get(key, 'i'); return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key) { string v = Get(key, 'f'); return v == null ? 0 : float.Parse(v, CultureInfo.InvariantCulture); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	/// <summary>Prefabs the host registers, and blank placeholder images under Resources/.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			Object found;
			if (!prefabs.TryGetValue(path, out found))
				found = LoadTexture(path);
			return type.IsInstanceOfType(found) ? found : null;
		}

		static Texture2D LoadTexture(string path)
		{
			Texture2D t;
			if (textures.TryGetValue(path, out t)) return t;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] png = File.ReadAllBytes(file);
			Func<int, int> word = i => png[i] << 24 | png[i + 1] << 16 | png[i + 2] << 8 | png[i + 3];
			t = new Texture2D(word(16), word(20)) { name = Path.GetFileName(path) };
			return textures[path] = t;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Host.Live().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled))
			{
				Vector3 lo = c.transform.position - c.size / 2, hi = c.transform.position + c.size / 2;
				// near starts at 0, so a ray that starts inside a box hits it at distance 0;
				// Unity's Raycast does not detect a collider the ray starts inside.
				float near = 0, far = float.MaxValue;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] a = { lo.x, lo.y, lo.z }, b = { hi.x, hi.y, hi.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-7f) { if (o[i] < a[i] || o[i] > b[i]) near = float.MaxValue; continue; }
					float t1 = (a[i] - o[i]) / d[i], t2 = (b[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
			}
			return hit.collider != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print("Debug: " + message); }
		public static void LogWarning(object message) { Host.Print("Warning: " + message); }
		public static void LogError(object message) { Host.Print("Error: " + message); }
		public static void LogException(Exception e) { Host.Print("Exception: " + e); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Fantastic;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}
}
