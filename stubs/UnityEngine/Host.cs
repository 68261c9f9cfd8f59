// Stand-in for the game engine: the frame loop, messages, coroutines, cloning and level loads, with
// the few calls the host (the example and the tests) makes in place of the engine's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public string name; public int frame; public double wake; public bool done; }
		internal class Repeat { public MonoBehaviour owner; public string method; public double next; public float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Repeat> invokes = new List<Repeat>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		internal static (int index, string name)? load;
		internal static double now;
		static int frame;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The build's level list (index and name) and what builds each level's objects.
		public static readonly List<string> levels = new List<string>();
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static readonly List<string> logged = new List<string>();
		public static readonly List<string> opened = new List<string>();

		public static void Point(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
		public static void Press(float x, float y) { Point(x, y); Input.down = true; }
		public static void Release(float x, float y) { Point(x, y); Input.up = true; }
		public static void Key(string name) => Input.keys.Add(name);
		public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;

		// Takes an object and its children out of the level, as an asset to clone from.
		public static GameObject Prefab(GameObject go)
		{
			foreach (var g in Tree(go)) { g.inScene = false; objects.Remove(g); }
			return go;
		}

		public static void Reset()
		{
			objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); logged.Clear(); opened.Clear();
			load = null; now = 0; frame = 0; Time.time = 0;
			Application.loadedLevel = 0;
			Application.loadedLevelName = null;
			PlayerPrefs.DeleteAll();
			Input.down = Input.up = false; Input.keys.Clear(); Input.acceleration = Vector3.zero;
			Physics.gravity = new Vector3(0, -9.81f, 0);
		}

		/// <summary>
		/// Each frame runs one FixedUpdate pass and one physics move, unlike Unity, where fixed
		/// steps follow their own timestep and may run zero or several times in a frame.
		/// </summary>
		public static void Step(int frames = 1)
		{
			for (int n = 0; n < frames; n++)
			{
				frame++;
				now += Time.deltaTime;
				Time.time = (float)now;
				StartPending();
				Each("FixedUpdate");
				foreach (var body in Parts<Rigidbody>()) body.Move();
				Each("Update");
				Resume();
				Each("LateUpdate");
				Each("OnGUI");
				EndFrame();
			}
		}

		static IEnumerable<T> Parts<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

		static void Each(string message)
		{
			foreach (var b in Parts<MonoBehaviour>())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, message);
		}

		static void StartPending()
		{
			for (bool again = true; again;)
			{
				again = false;
				Wake(objects, false);
				foreach (var b in Parts<MonoBehaviour>().Where(b => !b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy))
				{
					b.started = again = true;
					foreach (var message in new[] { "Main", "Start" })
						if (Call(b, message) is IEnumerator it) Run(b, it, message);
				}
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

		// Awake once, the first time a part's object is active; OnEnable then and, with again, at each activation.
		internal static void Wake(IEnumerable<GameObject> gos, bool again)
		{
			foreach (var g in gos.ToList().Where(g => g.inScene && g.activeInHierarchy))
				foreach (var c in g.components.ToList())
				{
					bool first = !c.awoken;
					if (!first && !again) continue;
					c.awoken = true;
					if (first) Call(c, "Awake");
					if ((c as Behaviour)?.enabled != false) Call(c, "OnEnable");
				}
		}

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var m))
			{
				for (var t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			return m;
		}

		// Calls a message by name whatever its access; the value goes only to a method that takes one.
		// An exception is logged and the frame goes on, as in the engine.
		internal static object Call(Component c, string name, object value = null)
		{
			var m = Method(c.GetType(), name);
			try { return m?.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
		}

		internal static void Send(GameObject g, string name, object value)
		{
			var receivers = g.components.OfType<MonoBehaviour>().Where(b => Method(b.GetType(), name) != null).ToList();
			if (receivers.Count == 0) Debug.LogError("SendMessage " + name + " has no receiver!");
			foreach (var b in receivers) Call(b, name, value);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator it, string name)
		{
			if (it == null) return;
			var r = new Routine { owner = owner, it = it, name = name };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			try { r.done |= !r.it.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); r.done = true; }
			r.frame = frame + 1;
			r.wake = r.done ? 0 : r.it.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		static void Resume()
		{
			foreach (var r in routines.ToList())
			{
				r.done |= r.owner.destroyed || !r.owner.gameObject.activeInHierarchy;
				if (!r.done && frame >= r.frame && now >= r.wake - 1e-6) Advance(r);
			}
			routines.RemoveAll(r => r.done);
			invokes.RemoveAll(i => i.owner.destroyed);
			foreach (var i in invokes.ToList().Where(i => now >= i.next - 1e-6))
			{
				Call(i.owner, i.method);
				i.next += i.rate;
			}
		}

		static void EndFrame()
		{
			foreach (var d in destroys.ToList().Where(d => now >= d.at - 1e-6))
			{
				destroys.Remove(d);
				Kill(d.obj);
			}
			if (load is var (index, name))
			{
				load = null;
				foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Kill(g);
				Application.loadedLevel = index;
				Application.loadedLevelName = name;
				if (builders.TryGetValue(name, out var build)) build();
			}
			Input.down = Input.up = false;
			Input.keys.Clear();
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			// A Transform passed here destroys its whole object, unlike Unity, which refuses to
			// destroy a Transform and logs an error.
			if (obj is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var root = (obj as GameObject) ?? ((Component)obj).gameObject;
			root.transform.parent = null;
			foreach (var g in Tree(root))
			{
				g.destroyed = true;
				g.components.ForEach(part => part.destroyed = true);
				objects.Remove(g);
			}
		}

		/// <summary>
		/// Only public fields without NonSerialized reach a cloned script, so private fields start
		/// at their defaults, unlike Unity, which also copies fields marked SerializeField.
		/// </summary>
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var source = (original as GameObject) ?? ((Component)original).gameObject;
			var clone = Clone(source, null, map);
			foreach (var pair in map)
				if (pair.Key is MonoBehaviour from)
					foreach (var f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
						f.SetValue(pair.Value, Remap(f.GetValue(from), map));
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Wake(Tree(clone), false);
			return map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, null) { tag = source.tag, active = source.active };
			map[source] = go;
			foreach (var c in source.components)
			{
				var copy = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : c.Copy();
				copy.go = go;
				copy.awoken = false;
				if (copy is Behaviour b) b.enabled = ((Behaviour)c).enabled;
				go.components.Add(copy);
				map[c] = copy;
			}
			go.transform.parent = parent;
			foreach (Transform child in source.transform) Clone(child.gameObject, go.transform, map);
			return go;
		}

		// A reference into the cloned hierarchy points into the clone instead; arrays are copied.
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
			if (!(value is Array a)) return value;
			var copy = (Array)a.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}
}
