// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform, MonoBehaviour
// and the built-in components the game's scripts use, with only the members they call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool alive { get { return !destroyed; } }
		static bool live(Object o) { return (object)o != null && o.alive; }

		// A destroyed object equals null and is false.
		public static implicit operator bool(Object o) { return live(o); }
		public static bool operator ==(Object a, Object b) {
			if (!live(a) || !live(b)) return !live(a) && !live(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object clone() { return (Object)MemberwiseClone(); }

		// Copies the object and its children into the scene at the given pose.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Removal happens at the end of the frame in which the delay runs out.
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) {
			GameObject go = obj as GameObject;
			if ((object)go != null) go.dieAt = System.Math.Min(go.dieAt, Engine.time + t);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal double dieAt = double.MaxValue;

		public Transform transform { get; internal set; }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// A new object is part of the running scene.
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal override bool alive { get { return gameObject.alive; } }

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// Looks on this object first, then down its children.
		public T GetComponentInChildren<T>() where T : Component {
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in transform.children) {
				c = child.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return null;
		}
	}

	// Position and rotation relative to the parent; the world pose follows the parents'.
	public class Transform : Component {
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		internal Transform up;
		internal List<Transform> children = new List<Transform>();

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// Setting the parent keeps the world pose.
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if ((object)up != null) up.children.Remove(this);
				up = value;
				if ((object)up != null) up.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return (object)up == null ? localPosition : up.rotation * localPosition + up.position; }
			set { localPosition = (object)up == null ? value : up.rotation.inverse * (value - up.position); }
		}

		public Quaternion rotation {
			get { return (object)up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = (object)up == null ? value : up.rotation.inverse * value; }
		}

		// Both move and turn in the object's own axes.
		public void Translate(Vector3 v) { position += rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Runs the routine to its first yield; the frame loop resumes it when its wait has passed.
		public void StartCoroutine(IEnumerator routine) { Engine.run(this, routine); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		internal Material own;

		// Each renderer has a material of its own.
		public Material material {
			get { if ((object)own == null) own = new Material(); return own; }
			set { own = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object {
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetColor(string name, Color color) { colors[name] = color; }
		public Color GetColor(string name) { Color c; colors.TryGetValue(name, out c); return c; }
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { Vector2 o; offsets.TryGetValue(name, out o); return o; }

		internal Material copy() {
			Material m = new Material();
			m.colors = new Dictionary<string, Color>(colors);
			m.offsets = new Dictionary<string, Vector2>(offsets);
			return m;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Camera : Component {
		public Color backgroundColor;
	}

	// Physics is not simulated: colliders are tested for overlap every frame, so nothing sleeps.
	public class Rigidbody : Component {
		public void WakeUp() { }
	}

	// A sphere of the given radius round the object's position.
	public class Collider : Component {
		public float radius = 0.5f;
	}

	// No sound is made; a played source only reports that it is playing.
	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class RenderSettings {
		public static Color fogColor;
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
