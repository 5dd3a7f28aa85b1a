// A plain stand-in for the Unity engine, not the engine: the frame loop, the scenes and the clock.
// Engine is the host side, the engine's own part, for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator it;
			internal int frame;
			internal float time;
			internal WWW www;
		}

		internal static readonly List<GameObject> world = new List<GameObject>();
		internal static readonly List<Component> fresh = new List<Component>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(string name, Action layout)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int loaded = -1, pending = -1;
		internal static AsyncOperation loading;

		// Set by Application.Quit: the run ends.
		public static bool quit { get; internal set; }

		// Registers a scene, in build order, with the code that lays it out.
		public static void Scene(string name, Action layout) { scenes.Add((name, layout)); }

		internal static int Index(string name) { return scenes.FindIndex(s => s.name == name); }

		// Empties the world, forgets the scenes and sets the clock back.
		public static void Clear() {
			world.Clear(); fresh.Clear(); doomed.Clear(); invokes.Clear(); routines.Clear(); scenes.Clear();
			loaded = pending = -1;
			loading = null;
			quit = false;
			Time.frameCount = 0;
			Time.time = 0f;
			Time.timeScale = 1f;
		}

		// Keeps an object out of the scene, as an asset (a prefab) that Instantiate copies.
		public static GameObject Asset(GameObject go) {
			foreach (GameObject g in Tree(go)) world.Remove(g);
			return go;
		}

		// Runs frames at 50 a second.
		public static void Step(int frames = 1) {
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame() {
			Time.frameCount++;
			Time.time += Time.deltaTime;
			fresh.Clear();
			Awake(world);
			Each("Start");
			Each("FixedUpdate");
			foreach (Rigidbody b in world.Where(g => g.live).SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) {
				if (b.isKinematic) continue;
				b.transform.position += b.velocity * Time.deltaTime;
				float a = b.angularVelocity.magnitude;
				if (a > 0f) b.transform.rotation = Quaternion.AngleAxis(a * Time.deltaTime * Mathf.Rad2Deg, b.angularVelocity / a) * b.transform.rotation;
			}
			Each("Update");
			foreach (var i in invokes.ToList()) {
				if (Time.time < i.time) continue;
				invokes.Remove(i);
				if (i.owner != null) Call(i.owner, i.method, null);
			}
			foreach (Routine r in routines.ToList()) {
				if (r.owner == null || !r.owner.gameObject.live) routines.Remove(r);
				else if (Time.frameCount >= r.frame && Time.time >= r.time && (r.www == null || r.www.isDone)) Resume(r);
			}
			Each("LateUpdate");
			foreach (Object o in doomed.ToList()) {
				if (o is GameObject go) {
					Kill(Tree(go).ToList());
					go.transform.parent = null;
				} else if (o is Component c) {
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			doomed.Clear();
			if (loading != null && (loading.progress += 0.25f) >= 1f) {
				loading.isDone = true;
				pending = loading.scene;
				loading = null;
			}
			if (pending >= 0) {
				int scene = pending;
				pending = -1;
				Kill(world.ToList());
				routines.Clear(); invokes.Clear();
				loaded = scene;
				scenes[scene].layout();
			}
		}

		static IEnumerable<GameObject> Tree(GameObject g) {
			return new[] { g }.Concat(g.transform.children.SelectMany(t => Tree(t.gameObject)));
		}

		static void Kill(List<GameObject> objects) {
			foreach (GameObject g in objects) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				world.Remove(g);
			}
		}

		// Awake, once, for the active objects of a tree whose fields are set.
		internal static void Wake(GameObject root) { Awake(Tree(root)); }

		static void Awake(IEnumerable<GameObject> objects) {
			foreach (GameObject g in objects.Where(g => g.live).ToList()) {
				foreach (Component c in g.components.ToList()) {
					if (c.awoken || fresh.Contains(c)) continue;
					c.awoken = true;
					Call(c, "Awake", null);
				}
			}
		}

		// Start before the first of the others, then each frame, on enabled behaviours of active objects.
		static void Each(string method) {
			foreach (GameObject g in world.ToList()) {
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
					if (!g.live || !b.enabled || !b.awoken || b.destroyed || (method == "Start") == b.started) continue;
					b.started = true;
					Call(b, method, null);
				}
			}
		}

		internal static MethodInfo Method(Type t, string name) {
			if (!methods.TryGetValue((t, name), out MethodInfo m)) {
				methods[(t, name)] = m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			}
			return m;
		}

		// Calls a script's method by name, public or private, with the value where it takes one; an error is logged, as the engine does.
		internal static bool Call(Component c, string name, object arg) {
			MethodInfo m = c is MonoBehaviour ? Method(c.GetType(), name) : null;
			if (m == null) return false;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (Exception e) {
				Debug.LogError((e as TargetInvocationException)?.InnerException ?? e);
			}
			return true;
		}

		internal static void Resume(Routine r) {
			bool more;
			try {
				more = r.it.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e);
				more = false;
			}
			routines.Remove(r);
			if (!more) return;
			r.frame = Time.frameCount + 1;
			r.time = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
			r.www = r.it.Current as WWW;
			routines.Add(r);
		}

		internal static IEnumerable<FieldInfo> Fields(Type t) {
			for (; t != null; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static int frameCount { get; internal set; }
		internal static float time;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
