//Stand-in for the Unity engine: objects, components, messages, coroutines, and the frame loop that Unity runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		
		//a destroyed object compares equal to null, as in Unity
		public static bool operator == (Object a, Object b) { return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned here; Unity also accepts a component, clones its
			// whole GameObject and returns the matching component.
			var clone = ((GameObject)original).Clone(map);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			//fields that point into the original now point into the clone
			foreach (var b in map.Values.OfType<MonoBehaviour>()) {
				foreach (var f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (f.GetValue(b) is Object o && map.TryGetValue(o, out var to)) f.SetValue(b, to);
				}
			}
			foreach (var o in map.Values.OfType<GameObject>()) Engine.Add(o);
			// Awake runs for every cloned behaviour even when the object is inactive, unlike
			// Unity, which waits until the object becomes active.
			foreach (var b in map.Values.OfType<MonoBehaviour>()) b.Call("Awake");
			return clone;
		}
		
		public static void Destroy (Object obj) { Destroy(obj, 0); }
		/// <summary>
		/// The cast means only GameObjects can be destroyed here, unlike Unity, where Destroy can
		/// also remove a single component.
		/// </summary>
		public static void Destroy (Object obj, float t) { Engine.doomed.Add(((GameObject)obj, Time.time + t)); }
	}
	
	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		bool active = true;
		public Transform transform;
		
		public GameObject (string name) : this(name, true) {}
		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Engine.Add(this);
		}
		
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }
		
		public static GameObject Find (string name) { return Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (inScene) (c as MonoBehaviour)?.Call("Awake");
			return c;
		}
		
		public void SendMessage (string method) { Send(method, new object[0], true); }
		public void SendMessage (string method, object value) { Send(method, new[] { value }, true); }
		internal void Send (string method, object[] args, bool require) {
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) received |= b.Call(method, args);
			if (!received && require) Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		
		internal GameObject Clone (Dictionary<Object, Object> map) {
			var c = new GameObject(name, false) { active = active };
			map[this] = c;
			c.components = components.Select(k => k.Copy(c, map)).ToList();
			c.transform = (Transform)c.components[0];
			c.transform.children = new List<Transform>();
			foreach (var child in transform.children) child.gameObject.Clone(map).transform.parent = c.transform;
			return c;
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		
		internal Component Copy (GameObject owner, Dictionary<Object, Object> map) {
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			map[this] = c;
			return c;
		}
	}
	
	public class Transform : Component {
		/// <summary>
		/// A plain field, so moving a parent does not move its children here, unlike Unity, where
		/// position is the world position derived from the parent chain.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform up;
		
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation.eulerAngles = value; } }
		public Transform parent {
			get { return up; }
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}
	}
	
	public class MonoBehaviour : Component {
		internal bool started;
		
		internal bool Has (string method) { return Method(method) != null; }
		MethodInfo Method (string method) { return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }
		internal bool Call (string method, params object[] args) {
			var m = Method(method);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
			return m != null;
		}
		
		public void StartCoroutine (string method, object value) {
			var m = Method(method);
			Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, new[] { value }, null));
		}
	}
	
	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	
	//not in Unity: the host's side of the engine, for the example and the tests
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
		internal static string next;
		internal static int frames;
		class Routine { public MonoBehaviour owner; public IEnumerator it; public float at; public int frame; }
		static List<Routine> routines = new List<Routine>();
		
		//a prefab: an object that stays outside the scene until it is instantiated
		public static GameObject Prefab (string name) { return new GameObject(name, false); }
		
		internal static void Add (GameObject o) {
			o.inScene = true;
			scene.Add(o);
		}
		
		public static void Load (string name) {
			foreach (var o in scene.ToList()) Kill(o);
			routines.Clear();
			doomed.Clear();
			Application.loadedLevelName = name;
			scenes[name]();
		}
		
		static List<MonoBehaviour> Live () { return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }
		
		public static void Step () {
			foreach (var b in Live()) if (!b.started) { b.started = true; b.Call("Start"); }
			Input.Frame();
			// FixedUpdate runs exactly once per Step, unlike Unity, which runs it on a fixed
			// timestep, zero or more times per frame.
			foreach (var b in Live()) if (b.started) b.Call("FixedUpdate");
			foreach (var b in Live()) if (b.started) b.Call("Update");
			foreach (var r in routines.ToList()) {
				if (!r.owner.gameObject.activeInHierarchy || r.owner.destroyed) routines.Remove(r);
				else if (r.frame < frames && Time.time + 0.001f >= r.at && !Advance(r)) routines.Remove(r);
			}
			frames++;
			foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) {
				doomed.Remove(d);
				Kill(d.obj);
			}
			if (next != null) {
				Load(next);
				next = null;
			}
		}
		
		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Step();
		}
		
		public static void Pause (bool paused) {
			foreach (var b in Live()) b.Call("OnApplicationPause", paused);
		}
		
		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator it) {
			var r = new Routine { owner = owner, it = it };
			if (Advance(r)) routines.Add(r);
		}
		
		static bool Advance (Routine r) {
			if (!r.it.MoveNext()) return false;
			r.at = Time.time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frames;
			return true;
		}
		
		static void Kill (GameObject o) {
			o.destroyed = true;
			o.components.ForEach(c => c.destroyed = true);
			scene.Remove(o);
			o.transform.children.ToList().ForEach(c => Kill(c.gameObject));
		}
	}
}
