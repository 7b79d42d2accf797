// Stand-in for the Unity engine (UnityEngine): objects, components and the scene graph, as the
// game calls them. Messages (Awake, Start, Update, ...) are sent by the player loop in Host.cs.
// Not the engine; see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal object Copy() { return MemberwiseClone(); }

		// Copies the whole hierarchy and its components; references between objects of the copied
		// hierarchy point to the copies, as in the engine.
		public static Object Instantiate(Object original)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject or a Component is copied here: any other Object, such as a
			// Material or a Texture, fails the cast and throws, whereas Unity clones it.
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = GameObject.CopyTree(source, map);
			foreach (Object o in map.Values)
				if (o is Component) Host.Remap((Component)o, map);
			copy.name = source.name + "(Clone)";
			copy.transform.parent = null;
			Host.Spawn(copy);
			return map[original];
		}

		// The engine destroys at the end of the frame.
		public static void Destroy(Object o) { if (o) Host.destroyQueue.Add(o); }

		public static void DestroyImmediate(Object o)
		{
			if (!o) return;
			if (o is GameObject) ((GameObject)o).DestroyTree();
			else if (o is Component) { var c = (Component)o; c.gameObject.components.Remove(c); Host.Gone(c); }
			else o.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : (GameObject)o;
			go.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform transformComponent;
		internal bool active = true, keep, inScene;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transformComponent = AddComponent<Transform>();
			Host.Add(this);
		}

		public GameObject() : this("New Game Object") { }

		public Transform transform { get { return transformComponent; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			// Deactivating sends no OnDisable here, unlike Unity; only the move from inactive to
			// active in the hierarchy wakes the tree and sends OnEnable.
			active = value;
			if (!was && activeInHierarchy) Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (inScene) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && c); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && c); }

		internal IEnumerable<GameObject> Tree(bool all)
		{
			if (!all && !active) yield break;
			yield return this;
			foreach (Transform t in transform.children.ToList())
				foreach (GameObject g in t.gameObject.Tree(all)) yield return g;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return Tree(false).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && c).ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			if (!Host.Send(components, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }

		public void BroadcastMessage(string method)
		{
			bool heard = false;
			foreach (GameObject g in Tree(false)) heard |= Host.Send(g.components, method, null);
			if (!heard) Debug.LogError("BroadcastMessage " + method + " has no receiver!");
		}

		/// <summary>
		/// A name holding '/' is compared as a whole name here, where Unity reads it as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// An unknown tag gives null here; Unity throws when the tag is not defined in its tag
		/// list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }

		internal static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = (GameObject)source.Copy();
			go.components = new List<Component>();
			map[source] = go;
			foreach (Component c in source.components)
			{
				// MemberwiseClone copies every field, private and non-serialized ones too, and a
				// list or array stays shared with the original; Unity's Instantiate copies only
				// serialized fields, each into its own copy.
				var k = (Component)c.Copy();
				k.gameObject = go;
				k.awake = k.started = false;
				go.components.Add(k);
				map[c] = k;
			}
			go.transformComponent = (Transform)map[source.transformComponent];
			go.transform.children = new List<Transform>();
			foreach (Transform child in source.transform.children)
			{
				GameObject g = CopyTree(child.gameObject, map);
				g.transform.parentTransform = go.transform;
				go.transform.children.Add(g.transform);
			}
			return go;
		}

		internal void DestroyTree()
		{
			foreach (GameObject g in Tree(true).ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components) Host.Gone(c);
			}
			if (transform.parent != null) transform.parent.children.Remove(transform);
		}
	}

	public class Component : Object
	{
		internal bool awake, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public void BroadcastMessage(string method) { gameObject.BroadcastMessage(method); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				// Setting enabled to false sends no OnDisable here, unlike Unity.
				if (!was && value && awake && gameObject.activeInHierarchy) Host.Call(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public void Invoke(string method, float time) { Host.invokes.Add(new Host.Timed { target = this, method = method, at = Host.clock + time }); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Host.Step(co);
			return co;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double wakeAt;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * p; }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target, Vector3 worldUp) { rotation = Quaternion.LookRotation(target.position - position, worldUp); }
		public void LookAt(Transform target) { LookAt(target, Vector3.up); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public Texture GetTexture(string property) { Texture t; return textures.TryGetValue(property, out t) ? t : null; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		internal Vector3 force;
		public void AddForce(Vector3 f) { force += f; }
	}

	// A box in world axes around the object's position.
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get { return Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			float k = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) / (Screen.height / 2f);
			Vector3 local = new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, 1);
			return new Ray(transform.position, transform.TransformDirection(local));
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	public sealed class HideInInspector : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
