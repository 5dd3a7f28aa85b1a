// A plain stand-in for the Unity engine, not the engine: objects, components, transforms and messages,
// holding only what the game's scripts call, so that they run here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object b ? this == b : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Gone at the end of the frame.
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

		public static Object Instantiate(Object original) {
			// This stub casts to GameObject, so a component argument throws; Unity clones the
			// component's object and returns the component's copy.
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// A copy of the object with its children and components, whose references inside it point at the copies; awake at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, map);
			copy.name = original.name + "(Clone)";
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component>().ToList()) {
				foreach (var f in Engine.Fields(c.GetType())) {
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object n)) {
						f.SetValue(c, n);
					} else if (v is System.Array a) {
						var b = (System.Array)a.Clone();
						for (int i = 0; i < b.Length; i++) {
							if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) b.SetValue(m, i);
						}
						f.SetValue(c, b);
					}
				}
			}
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject g, Dictionary<Object, Object> map) {
			var c = (GameObject)g.MemberwiseClone();
			map[g] = c;
			c.components = new List<Component>();
			foreach (Component k in g.components) {
				// MemberwiseClone copies every field, private ones included, and leaves lists
				// shared; Unity copies only serialized fields and deep-copies serialized lists.
				var n = (Component)k.MemberwiseClone();
				n.gameObject = c;
				n.awoken = n.started = false;
				map[k] = n;
				c.components.Add(n);
			}
			c.transform = (Transform)map[g.transform];
			c.transform.children = new List<Transform>();
			Engine.world.Add(c);
			foreach (Transform child in g.transform.children) {
				Copy(child.gameObject, map).transform.parent = c.transform;
			}
			return c;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; internal set; }

		// Host side: a new object of the scene being laid out.
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.world.Add(this);
		}

		internal bool live { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.live); } }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.fresh.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value) {
			active = value;
			if (value) Engine.Wake(this);
		}

		public static GameObject Find(string name) { return Engine.world.FirstOrDefault(g => g.live && g.name == name); }

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			if (live) {
				foreach (Component c in components.ToList()) received |= Engine.Call(c, methodName, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Runs the method to its first yield at once, then on with the frames.
		public void StartCoroutine(string methodName) {
			Engine.Resume(new Engine.Routine { owner = this, it = (System.Collections.IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null) });
		}
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		// Host side, as a scene sets it: the local values stay.
		public Transform parent {
			get { return _parent; }
			// Unity's parent setter keeps the world position and rotation instead.
			set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
		}
		internal Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Vector3.Scale(Quaternion.Inverse(parent.rotation) * (value - parent.position), Vector3.Inverse(parent.lossyScale)); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
		/// <summary>
		/// This stub matches only a direct child's exact name; Unity also takes a slash-separated
		/// path.
		/// </summary>
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}

	public class RectTransform : Transform {
	}
}
