// Stands in for the Unity engine: the loaded level and the frame loop (Awake, Start, FixedUpdate,
// physics, Update, coroutines, OnGUI, destroys, level loads).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Scene {
		// Builds level n, as Unity loads a scene file; set by the start.
		public static Action<int> Builder;
		public static int level;
		internal static List<GameObject> roots = new List<GameObject>(), doomed = new List<GameObject>();
		internal static List<MonoBehaviour> pending = new List<MonoBehaviour>();
		internal static int load = -1;
		internal static AsyncOperation async;
		static bool building;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// A fresh world at level n: the old objects are dropped without OnDestroy, saved data is read anew.
		public static void Start(int n) {
			foreach (var r in roots.ToList()) Kill(r, true);
			pending.Clear();
			doomed.Clear();
			Input.held.Clear();
			Time.timeScale = 1;
			PlayerPrefs.data = null;
			Physics2D.touching.Clear();
			async = null;
			load = n;
			Frame();
		}

		// Takes a level's object out of it: a template that nothing runs until copied in.
		public static GameObject Prefab(GameObject g) {
			Root(g, false);
			return g;
		}

		public static void Frame() {
			pending.RemoveAll(m => m.dead);
			for (MonoBehaviour m; (m = pending.FirstOrDefault(x => Live(x.gameObject))) is not null;) {
				pending.Remove(m);
				m.started = true;
				Call(m, "Start");
			}
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Physics2D.Step();
			}
			Each("Update");
			foreach (var m in Behaviours())
				foreach (var e in m.routines.ToList())
					if (Live(m.gameObject) && m.routines.Contains(e) && !e.MoveNext()) m.routines.Remove(e);
			GUILayout.drawn.Clear();
			Each("OnGUI");
			GUILayout.clicked = null;
			while (doomed.Count > 0) {
				var g = doomed[0];
				doomed.RemoveAt(0);
				Kill(g);
			}
			Input.down.Clear();
			Input.up.Clear();
			if (async != null && (async.progress += 0.25f) >= 1) {
				async.isDone = true;
				load = async.level;
				async = null;
			}
			if (load < 0) return;
			Load(load);
			Frame();
		}

		static void Load(int n) {
			load = -1;
			foreach (var r in roots.Where(r => !r.keep).ToList()) Kill(r);
			building = true;
			Builder(n);
			building = false;
			level = n;
			foreach (var r in roots.ToList()) Wake(r);
		}

		// Awake for each component of the object's tree that is now active for the first time.
		internal static GameObject Wake(GameObject g) {
			if (building || !Live(g)) return g;
			foreach (var m in Scripts(Tree(g)).ToList())
				if (!m.awoken && Live(m.gameObject)) {
					m.awoken = true;
					pending.Add(m);
					Call(m, "Awake");
				}
			return g;
		}

		internal static GameObject Copy(GameObject g) {
			var map = new Dictionary<Object, Object>();
			var c = Clone(g, map);
			foreach (var k in map.Values.OfType<Component>()) k.Remap(map);
			c.transform.parent = null;
			Root(c, true);
			return c;
		}

		static GameObject Clone(GameObject g, Dictionary<Object, Object> map) {
			var c = (GameObject)g.Clone();
			map[g] = c;
			c.components = g.components.Select(x => {
				var y = (Component)x.Clone();
				y.Copied();
				y.gameObject = c;
				return (Component)(map[x] = y);
			}).ToList();
			c.transform = (Transform)map[g.transform];
			foreach (var t in g.transform.children) c.transform.children.Add(Clone(t.gameObject, map).transform);
			return c;
		}

		static void Kill(GameObject g, bool quiet = false) {
			if (!g) return;
			foreach (var t in g.transform.children.ToList()) Kill(t.gameObject, quiet);
			foreach (var m in g.components.OfType<MonoBehaviour>()) if (!quiet && m.awoken) Call(m, "OnDestroy");
			g.dead = true;
			g.components.ForEach(c => c.dead = true);
			if (g.transform.parent) g.transform.parent.children.Remove(g.transform);
			else Root(g, false);
		}

		internal static void Root(GameObject g, bool on) {
			if (on) roots.Add(g);
			else roots.Remove(g);
			g.rooted = on;
		}

		// Active in the level: it and its parents active, its top object in the level.
		internal static bool Live(GameObject g) {
			for (; g && g.active; g = g.transform.parent.gameObject)
				if (g.transform.parent is null) return g.rooted;
			return false;
		}

		// The object and all below it; with active, only what is active, parents before children.
		internal static IEnumerable<GameObject> Tree(GameObject g, bool active = false) => active && (!g.active || g.dead)
			? Enumerable.Empty<GameObject>() : g.transform.children.SelectMany(t => Tree(t.gameObject, active)).Prepend(g);
		internal static IEnumerable<MonoBehaviour> Scripts(IEnumerable<GameObject> objects) => objects.SelectMany(g => g.components.OfType<MonoBehaviour>());

		// The level's active objects, parents before children.
		public static List<GameObject> All() => roots.ToList().SelectMany(r => Tree(r, true)).ToList();
		static List<MonoBehaviour> Behaviours() => Scripts(All()).ToList();

		static void Each(string method) {
			foreach (var m in Behaviours()) if (m.started && Live(m.gameObject)) Call(m, method);
		}

		// Sends a message to the started scripts of an object (collisions and triggers).
		internal static void Send(GameObject g, string method, object arg) {
			foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) if (m.started && Live(g)) Call(m, method, arg);
		}

		// Lifecycle methods are private: found by name. A script's exception is printed, as Unity logs it.
		static void Call(MonoBehaviour m, string name, object arg = null) {
			var key = (m.GetType(), name);
			if (!methods.TryGetValue(key, out var f)) methods[key] = f = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				f?.Invoke(m, f.GetParameters().Length > 0 ? new[] { arg } : null);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}
	}
}
