// Stand-in for the Unity engine's object model and frame loop, written from what this project's
// scripts call: objects and components with Awake, OnEnable, Start, Update, LateUpdate and
// OnDisable, Invoke, coroutines, Instantiate and scene loads. Engine is the host's side: scenes,
// resources, frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Dead(a) && Dead(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override string ToString() { return name; }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// In this stub the object counts as destroyed at once, so it equals null on the very next
		/// line, and OnDestroy is never called; Unity delays destruction to the end of the frame
		/// and calls OnDestroy.
		/// </summary>
		public static void Destroy(Object o) { Engine.Destroy(o); }
		public static void DontDestroyOnLoad(Object o) { Engine.Root(o).keep = true; }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
		/// <summary>
		/// In this stub the rotation argument is ignored and the copy's angles are set to zero;
		/// Unity gives the copy that rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var live = Engine.objects.Where(g => g.activeInHierarchy);
			return (typeof(T) == typeof(GameObject) ? live.Cast<T>() : live.SelectMany(g => g.comps.OfType<T>())).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool active = true, keep;
		public Transform transform;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			comps.Add(transform);
			Engine.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { Engine.Activate(this, value); }
		public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return comps.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return Engine.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() { return (T)Engine.Add(this, new T()); }
		/// <summary>
		/// Only a whole name matches in this stub; Unity also takes a path with '/' that leads down
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 localPosition, eulerAngles, localScale = Vector3.one;
		/// <summary>
		/// In this stub the world position is just the parent's position plus localPosition, with
		/// no parent rotation or scale; Unity applies both.
		/// </summary>
		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}
		public Transform parent { get { return up; } set { SetParent(value); } }
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if ((object)up != null) up.children.Remove(this);
			up = p;
			if ((object)p != null) p.children.Add(this);
			position = world;
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true, awoken, started;
		public bool enabled { get { return on; } set { Engine.Enable(this, value); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
		public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Timer { owner = this, method = method, due = Engine.now + time, repeat = -1 }); }
		public void InvokeRepeating(string method, float time, float repeat) { Engine.invokes.Add(new Engine.Timer { owner = this, method = method, due = Engine.now + time, repeat = repeat }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(t => ReferenceEquals(t.owner, this)); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method == method); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine((IEnumerator)Engine.Call(this, method)); }
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(r);
			Engine.Resume(r);
			return r;
		}
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wait;
		internal WWW www;
	}
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the stand-in: scenes, resources, frames and what is under the pointer.</summary>
	public static class Engine
	{
		internal class Timer { internal MonoBehaviour owner; internal string method; internal double due, repeat; }
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		/// <summary>The object pressed this frame, and whether the mouse button is held down after it.</summary>
		public static GameObject pointed;
		public static bool held;
		public static bool building;
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static string pending;
		internal static double now;

		internal static GameObject Root(Object o)
		{
			var g = o as GameObject ?? ((Component)o).gameObject;
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			return g;
		}
		internal static IEnumerable<GameObject> Tree(GameObject g)
		{
			return new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		/// <summary>
		/// Calls a script's method by name, as Unity's messages and buttons do: arguments are converted to
		/// the parameters' types, missing ones given their defaults. An exception is logged and play goes on.
		/// </summary>
		public static object Call(Component c, string method, params object[] args)
		{
			var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(x => x.Name == method).OrderBy(x => Math.Abs(x.GetParameters().Length - args.Length)).FirstOrDefault();
			if (m == null) return null;
			var values = m.GetParameters().Select((p, i) => i >= args.Length ? (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)
				: args[i] is IConvertible && !p.ParameterType.IsInstanceOfType(args[i]) ? Convert.ChangeType(args[i], p.ParameterType) : args[i]).ToArray();
			try { return m.Invoke(c, values); }
			catch (TargetInvocationException e) { Debug.Log("Exception in " + c.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			return null;
		}
		/// <summary>Calls the method on every component of the object, as SendMessage does.</summary>
		public static void Send(GameObject g, string method, params object[] args)
		{
			foreach (var c in g.comps.ToList()) Call(c, method, args);
		}

		/// <summary>The behaviours on those of the objects that are active in the scene.</summary>
		static List<Behaviour> Active(IEnumerable<GameObject> gs)
		{
			return gs.Where(x => x.activeInHierarchy).SelectMany(x => x.comps.OfType<Behaviour>()).ToList();
		}
		static bool Live(GameObject g) { return !building && !g.destroyed && objects.Contains(g); }
		static void Enter(Behaviour b)
		{
			if (!Live(b.gameObject) || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.on) Call(b, "OnEnable");
		}
		static void Leave(Behaviour b)
		{
			if (Live(b.gameObject) && b.awoken && b.on) Call(b, "OnDisable");
		}
		internal static void Activate(GameObject g, bool value)
		{
			if (g.active == value) return;
			var tree = Tree(g).ToList();
			var was = tree.Select(x => x.activeInHierarchy).ToList();
			g.active = value;
			for (int i = 0; i < tree.Count; i++)
				if (was[i] != tree[i].activeInHierarchy)
					foreach (var b in tree[i].comps.OfType<Behaviour>().ToList()) if (value) Enter(b); else Leave(b);
		}
		internal static void Enable(Behaviour b, bool value)
		{
			if (b.on == value) return;
			if (!value) Leave(b);
			b.on = value;
			if (value && b.gameObject.activeInHierarchy) Enter(b);
		}
		internal static Component Add(GameObject g, Component c)
		{
			c.gameObject = g;
			g.comps.Add(c);
			if (c is Behaviour && g.activeInHierarchy) Enter((Behaviour)c);
			return c;
		}
		internal static void Destroy(Object o)
		{
			if (o == null) return;
			var c = o as Component;
			if (c != null)
			{
				if (c is Behaviour && c.gameObject.activeInHierarchy) Leave((Behaviour)c);
				c.destroyed = true;
				c.gameObject.comps.Remove(c);
				return;
			}
			var g = (GameObject)o;
			var tree = Tree(g).ToList();
			foreach (var b in Active(tree)) Leave(b);
			g.transform.SetParent(null);
			foreach (var x in tree)
			{
				x.destroyed = true;
				foreach (var k in x.comps) k.destroyed = true;
				objects.Remove(x);
			}
		}

		/// <summary>Takes a prefab or other asset out of the scene: it is not found, and its scripts do not run.</summary>
		public static T Asset<T>(T o) where T : Object
		{
			var g = o as GameObject;
			if (g != null) foreach (var x in Tree(g)) objects.Remove(x);
			return o;
		}

		/// <summary>Copies the object with its children and components; references to parts of the original point at the copy's parts.</summary>
		internal static Object Clone(Object original, Vector3? position)
		{
			var map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
			var src = original as GameObject ?? ((Component)original).gameObject;
			var copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = src.transform.position;
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.eulerAngles = Vector3.zero; }
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						Object m;
						if (v is Object && map.TryGetValue(v, out m)) f.SetValue(c, m);
						var arr = v as Object[];
						if (arr != null && arr.Any(e => e != null && map.ContainsKey(e)))
						{
							var n = (Object[])arr.Clone();
							for (int i = 0; i < n.Length; i++) if (n[i] != null && map.TryGetValue(n[i], out m)) n[i] = m;
							f.SetValue(c, n);
						}
					}
			if (!building) foreach (var b in Active(Tree(copy).ToList())) Enter(b);
			return map[original];
		}
		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<object, Object> map)
		{
			var n = new GameObject(g.name) { active = g.active, layer = g.layer, tag = g.tag };
			map[g] = n;
			map[g.transform] = n.transform;
			n.transform.SetParent(parent);
			n.transform.localPosition = g.transform.localPosition;
			n.transform.eulerAngles = g.transform.eulerAngles;
			n.transform.localScale = g.transform.localScale;
			foreach (var c in g.comps.Where(c => !(c is Transform)))
			{
				var k = (Component)c.Copy();
				k.gameObject = n;
				var b = k as Behaviour;
				if (b != null) b.awoken = b.started = false;
				n.comps.Add(k);
				map[c] = k;
			}
			foreach (var child in g.transform.children.ToList()) CopyTree(child.gameObject, n.transform, map);
			return n;
		}

		/// <summary>Destroys the scene's objects but those kept by DontDestroyOnLoad and builds the named scene.</summary>
		static void Load()
		{
			string name = pending;
			pending = null;
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) { Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered"); return; }
			foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Destroy(g);
			Application.loadedLevel = index;
			building = true;
			try { scenes[index].Value(); }
			catch (Exception e) { Debug.Log("Exception building scene " + name + ": " + e); }
			finally { building = false; }
			foreach (var b in Active(objects.ToList())) if (!b.awoken) Enter(b);
		}
		internal static void LoadLevel(string name) { pending = name; }

		internal static void Resume(Coroutine r)
		{
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); return; }
			if (r.wait > now + 1e-6) return;
			if (r.www != null) { r.www.Wait(); r.www = null; }
			bool more;
			try { more = r.routine.MoveNext(); }
			catch (Exception e) { Debug.Log("Exception in a coroutine of " + r.owner.GetType().Name + ": " + e.GetType().Name + ": " + e.Message); more = false; }
			if (!more) { routines.Remove(r); return; }
			var w = r.routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds or WWW, another Coroutine included, waits one
			// frame in this stub; Unity waits until a yielded coroutine has finished.
			r.wait = now + (w != null ? w.seconds : 0);
			r.www = r.routine.Current as WWW;
		}

		/// <summary>Runs one frame of dt seconds, then any scene load that the frame asked for.</summary>
		public static void Step(float dt)
		{
			Frame(dt);
			while (pending != null) { Load(); Frame(0); }
		}
		static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			var live = Active(objects);
			foreach (var b in live)
				if (!b.destroyed && b.on && !b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			foreach (var b in live) if (Running(b)) Call(b, "Update");
			// Physics, as far as the scripts see it: bodies fall under gravity.
			foreach (var body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Rigidbody>()).ToList())
			{
				// In this stub bodies move by the frame's deltaTime after Update and collide with
				// nothing; Unity steps physics on a fixed timestep before Update.
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			foreach (var t in invokes.ToList())
			{
				if (t.due > now + 1e-6 || !invokes.Contains(t)) continue;
				if (t.repeat < 0 || t.owner.destroyed) invokes.Remove(t); else t.due += Math.Max(t.repeat, 1e-3);
				if (!t.owner.destroyed) Call(t.owner, t.method);
			}
			foreach (var r in routines.ToList()) Resume(r);
			foreach (var b in Active(objects)) if (Running(b)) Call(b, "LateUpdate");
		}
		static bool Running(Behaviour b) { return !b.destroyed && b.on && b.started && b.gameObject.activeInHierarchy; }
	}
}
