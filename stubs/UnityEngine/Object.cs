// Stands in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool dead;

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool(Object o) => !(o is null) && !o.dead;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		public override string ToString() => name + " (" + GetType().FullName + ")";
		internal Object Clone() => (Object)MemberwiseClone();

		public static void Destroy(GameObject g) => Scene.doomed.Add(g);
		public static void DontDestroyOnLoad(GameObject g) => g.keep = true;
		public static Object FindObjectOfType(Type t) => Scene.All().SelectMany(g => g.components).FirstOrDefault(t.IsInstanceOfType);
		public static GameObject Instantiate(GameObject o) => Scene.Wake(Scene.Copy(o));
		public static GameObject Instantiate(GameObject o, Vector3 position, Quaternion rotation) {
			var c = Scene.Copy(o);
			c.transform.position = position;
			c.transform.rotation = rotation;
			return Scene.Wake(c);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep, rooted;

		// A transform type among the types (RectTransform) becomes the object's transform.
		public GameObject(string name, params Type[] types) {
			this.name = name;
			var tt = types.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
			transform = (Transform)Attach(tt);
			foreach (var t in types.Where(t => t != tt)) Attach(t);
			Scene.Root(this, true);
			Scene.Wake(this);
		}

		Component Attach(Type t) {
			var c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component {
			var c = (T)Attach(typeof(T));
			Scene.Wake(this);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>
		/// No OnEnable or OnDisable is sent in this stub, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
			if (value) Scene.Wake(this);
			else foreach (var m in Scene.Scripts(Scene.Tree(this))) m.routines.Clear();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();

		internal virtual void Copied() { }

		// After a copy: fields and listeners that pointed inside the original point inside the copy.
		internal void Remap(Dictionary<Object, Object> map) {
			for (var t = GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var v = f.GetValue(this);
					if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(this, n);
					else if (v is Object[] a) {
						var b = (Object[])a.Clone();
						for (int i = 0; i < b.Length; i++) if (b[i] is not null && map.TryGetValue(b[i], out var y)) b[i] = y;
						f.SetValue(this, b);
					}
					else if (v is UnityEvent e) f.SetValue(this, e.Copy(map));
				}
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		internal List<IEnumerator> routines = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine) {
			// The frame loop resumes a routine one frame later whatever it yields, unlike Unity,
			// where waits such as WaitForSeconds last longer.
			if (routine.MoveNext()) routines.Add(routine);
		}
		public void StopAllCoroutines() => routines.Clear();
		public static void print(object message) => Debug.Log(message);

		internal override void Copied() {
			awoken = started = false;
			routines = new List<IEnumerator>();
		}
	}

	public class Transform : Component {
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// World position is the parent's position plus localPosition in this stub, with parent
		/// rotation and scale ignored, unlike Unity.
		/// </summary>
		public Vector3 position {
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Translate(Vector3 by) => position += by;

		/// <summary>
		/// localPosition is kept in this stub, so the world position moves, unlike Unity's
		/// SetParent, which keeps the world position by default.
		/// </summary>
		public void SetParent(Transform p) {
			if (parent) parent.children.Remove(this);
			else Scene.Root(gameObject, false);
			parent = p;
			if (p) p.children.Add(this);
			else Scene.Root(gameObject, true);
		}

		internal override void Copied() => children = new List<Transform>();
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}
}
