// Stand-in for the game engine: the parts an object carries. Nothing is drawn, heard or solved;
// each part keeps its state and does its plain work.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Material(string name) => this.name = name;
		public Material(Material source) : this(source.name)
		{
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		Material[] list = new Material[1];
		bool ownCopy;

		public Material sharedMaterial { get => list[0]; set => material = value; }
		// The first read gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (!ownCopy && list[0] != null) list[0] = new Material(list[0]);
				ownCopy = true;
				return list[0];
			}
			set { list[0] = value; ownCopy = false; }
		}
		public Material[] materials { get => list; set { list = value; ownCopy = false; } }

		internal override Component Copy()
		{
			var copy = (Renderer)base.Copy();
			copy.list = (Material[])list.Clone();
			copy.ownCopy = false;
			return copy;
		}
	}

	// A box centred on the transform, 1 x 1 x 1 scaled by lossyScale; rotation is ignored.
	public class Collider : Component
	{
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			if (!gameObject.activeInHierarchy) return false;
			Vector3 centre = transform.position, size = transform.lossyScale;
			float near = 0, far = distance;
			for (int a = 0; a < 3; a++)
			{
				float low = centre[a] - Mathf.Abs(size[a]) / 2, high = centre[a] + Mathf.Abs(size[a]) / 2, o = ray.origin[a], d = ray.direction[a];
				if (d == 0)
				{
					if (o < low || o > high) return false;
					continue;
				}
				float t1 = (low - o) / d, t2 = (high - o) / d;
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
				if (near > far) return false;
			}
			hit = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = this };
			return true;
		}
	}

	public class Rigidbody : Component
	{
		Vector3? moveTo;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public void MovePosition(Vector3 target) => moveTo = target;
		public bool IsSleeping() => velocity.sqrMagnitude == 0 && angularVelocity.sqrMagnitude == 0;
		public void WakeUp() { }

		// The physics step: a kinematic body stays put with no velocity of its own, as the engine
		// leaves it; any other gets gravity into the velocity, then the move.
		internal void Move()
		{
			if (isKinematic) { velocity = angularVelocity = Vector3.zero; return; }
			if (useGravity) velocity += Physics.gravity * Time.deltaTime;
			position = (moveTo ?? position) + velocity * Time.deltaTime;
			moveTo = null;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public float characterSize { get; set; } = 1;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) => this.name = name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float time { get; set; }
		public bool playOnAwake { get; set; } = true;
		bool playing;
		public bool isPlaying => playing && enabled;
		public void Play() => playing = true;
		public void Stop() => playing = false;
		void OnEnable() => playing |= playOnAwake && clip;
	}

	public class AnimationClip : Object
	{
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }
		// The host's record of what was played.
		public List<string> played { get; private set; } = new List<string>();
		public bool Play() => Play(clip?.name);
		public bool Play(string animation)
		{
			played.Add(animation);
			return true;
		}
		// One that has a clip plays it when its object becomes active, as the engine's does by default.
		void OnEnable()
		{
			if (clip) Play();
		}
		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.played = new List<string>();
			return copy;
		}
	}

	// Orthographic, looking along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
	}
}
