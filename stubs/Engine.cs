// Stand-in for the Unity engine's host: the running scene, and the frame loop that calls the
// scripts' message methods by name.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static double time;
		static int frame;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
			public int frame;
		}

		// Takes an object and its children out of the scene, as a template for Instantiate.
		public static GameObject Prefab(GameObject go) {
			foreach (Transform t in tree(go.transform)) objects.Remove(t.gameObject);
			return go;
		}

		// The live scene's components of a type.
		public static List<T> All<T>() where T : Component {
			List<T> all = new List<T>();
			foreach (GameObject o in objects) {
				T c = o.GetComponent<T>();
				if (c != null) all.Add(c);
			}
			return all;
		}

		// Empties the scene.
		public static void Clear() {
			objects.Clear();
			routines.Clear();
			touching.Clear();
			time = 0;
			frame = 0;
		}

		// Runs one frame of the given length.
		public static void Frame(float dt) {
			Time.deltaTime = dt;
			time += dt;
			frame++;
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject o in objects) {
				foreach (Component c in o.components) {
					if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
				}
			}
			foreach (MonoBehaviour b in all) {
				if (!b.started) {
					b.started = true;
					call(b, "Start");
				}
			}
			// Unity calls FixedUpdate on a fixed time step, so zero or several times in a frame;
			// this stub calls it exactly once per frame, before the trigger checks and Update.
			foreach (MonoBehaviour b in all) call(b, "FixedUpdate");
			triggers();
			foreach (MonoBehaviour b in all) call(b, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner || (r.frame < frame && time >= r.at && !step(r))) routines.Remove(r);
			}
			foreach (GameObject o in objects.ToArray()) {
				if (o.dieAt <= time && !o.destroyed) kill(o.transform);
			}
		}

		static void call(Component c, string name, params object[] args) {
			MethodInfo m;
			if (!methods.TryGetValue((c.GetType(), name), out m)) {
				m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(c.GetType(), name)] = m;
			}
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Enter on the first frame two colliders overlap, Stay on the later ones, to both objects.
		static void triggers() {
			// Unity sends trigger messages only for trigger colliders with a Rigidbody involved,
			// and sends OnTriggerExit too; here any two colliders whose centres lie within the sum
			// of their radii touch, and Exit is never sent.
			List<Collider> all = All<Collider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if ((a.transform.position - b.transform.position).magnitude > a.radius + b.radius) continue;
					now.Add((a, b));
					string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					tell(a.gameObject, message, b);
					tell(b.gameObject, message, a);
				}
			}
			touching = now;
		}

		static void tell(GameObject o, string message, Collider other) {
			foreach (Component c in o.components.ToArray()) {
				if (c is MonoBehaviour) call(c, message, other);
			}
		}

		internal static void run(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (step(r)) routines.Add(r);
		}

		// Runs a routine to its next yield; false once it has finished.
		static bool step(Routine r) {
			if (!r.body.MoveNext()) return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			return true;
		}

		// Destroys an object with its children, and takes it from its parent.
		static void kill(Transform t) {
			foreach (Transform child in t.children.ToArray()) kill(child);
			t.gameObject.destroyed = true;
			objects.Remove(t.gameObject);
			if ((object)t.up != null) t.up.children.Remove(t);
		}

		static List<Transform> tree(Transform t) {
			List<Transform> all = new List<Transform> { t };
			foreach (Transform child in t.children) all.AddRange(tree(child));
			return all;
		}

		// Copies an object tree with every component's fields; references into the tree point at
		// the copies, references outside it stay.
		internal static GameObject copy(GameObject original) {
			List<Transform> parts = tree(original.transform);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			foreach (Transform t in parts) {
				// Unity gives the copied root a "(Clone)" suffix; here every copy keeps the
				// original's name, so GameObject.Find can look up an instantiated copy by its
				// prefab's name.
				GameObject o = t.gameObject, c = new GameObject(o.name);
				c.tag = o.tag;
				c.components.Clear();
				map[o] = c;
				foreach (Component part in o.components) {
					Component k = (Component)part.clone();
					k.gameObject = c;
					c.components.Add(k);
					map[part] = k;
				}
				c.transform = (Transform)map[t];
			}
			foreach (Transform t in parts) {
				foreach (Component part in t.gameObject.components) remap(map[part], map);
			}
			foreach (Transform t in parts) {
				Transform k = (Transform)map[t];
				k.children = new List<Transform>();
				k.up = t == original.transform ? null : (Transform)map[t.up];
				if ((object)k.up != null) k.up.children.Add(k);
			}
			return (GameObject)map[original];
		}

		static void remap(Object k, Dictionary<Object, Object> map) {
			for (System.Type type = k.GetType(); type != typeof(Component); type = type.BaseType) {
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(k);
					if (v is System.Array) {
						System.Array a = (System.Array)((System.Array)v).Clone();
						for (int i = 0; i < a.Length; i++) a.SetValue(moved(a.GetValue(i), map), i);
						f.SetValue(k, a);
					} else {
						f.SetValue(k, moved(v, map));
					}
				}
			}
			if (k is MonoBehaviour) ((MonoBehaviour)k).started = false;
			if (k is Renderer && (object)((Renderer)k).own != null) ((Renderer)k).own = ((Renderer)k).own.copy();
		}

		static object moved(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			return (object)o != null && map.ContainsKey(o) ? map[o] : v;
		}
	}
}
