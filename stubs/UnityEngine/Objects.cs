// Stand-in for the game engine (its old 4.x API), which can't be had here: objects, components and
// the transform. Only the members that src/ calls, each doing its plain work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		static bool Gone(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Instantiate(original, position, rotation);
		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t)
		{
			if (obj) Host.destroys.Add((obj, Host.now + t));
		}
		public static void DontDestroyOnLoad(Object obj) => ((obj as GameObject) ?? ((Component)obj).gameObject).kept = true;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, inScene = true, kept;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, null) => AddComponent<Transform>();
		internal GameObject(string name, object clone)
		{
			this.name = name;
			Host.objects.Add(this);
		}

		/// <summary>
		/// The new part is not woken here but at Host's next frame start, unlike Unity, which calls
		/// Awake at once when a part is added to an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { go = this };
			components.Add(c);
			return c;
		}

		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) Host.Wake(Host.Tree(this), true);
			else Host.routines.ForEach(r => r.done |= !r.owner.gameObject.activeInHierarchy);
		}

		public void SendMessage(string methodName) => Host.Send(this, methodName, null);
		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value);

		/// <summary>
		/// Matches the name as a whole, unlike Unity, which reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public Renderer renderer => go.renderer;
		public Collider collider => go.collider;
		public Rigidbody rigidbody => go.rigidbody;
		public AudioSource audio => go.audio;
		public Animation animation => go.animation;
		public Component GetComponent(Type type) => go.GetComponent(type);
		public Component GetComponent(string type) => go.GetComponent(type);
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();

		// The copy an instantiated clone gets of an engine part.
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				// Turning off calls no OnDisable, and neither does SetActive(false), unlike Unity,
				// which sends OnDisable in both cases.
				if (on == value) return;
				on = value;
				if (value && awoken && go.activeInHierarchy) Host.Call(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine, null);
		public void StartCoroutine(string methodName) => Host.Run(this, (IEnumerator)Host.Call(this, methodName), methodName);
		public void StopCoroutine(string methodName) => Host.routines.ForEach(r => r.done |= r.owner == this && r.name == methodName);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.invokes.Add(new Host.Repeat { owner = this, method = methodName, next = Host.now + time, rate = repeatRate });
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		// The host's: attaches keeping the local values.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				// This differs from Unity's parent setter, which keeps the world position and
				// rewrites the local values.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
			set => localPosition = parent == null ? value : Vector3.Scale(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale.Inverse);
		}
		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public void Rotate(float x, float y, float z) => localRotation *= Quaternion.Euler(new Vector3(x, y, z));
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		internal override Component Copy()
		{
			var copy = (Transform)base.Copy();
			copy.children = new List<Transform>();
			copy.parentTransform = null;
			return copy;
		}
	}
}
