// Stands in for the Unity engine's built-in components and assets: Animation, AudioSource, Renderer/Material/Texture/Sprite, physics (colliders as boxes, Raycast) and NavMeshAgent.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

	public class AnimationState
	{
		public string name;
		public float length = 1f;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;
		public bool enabled;

		public float normalizedTime { get => time / length; set => time = value * length; }
		public float normalizedSpeed { get => speed / length; set => speed = value * length; }

		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
		internal bool Ends => wrapMode != WrapMode.Loop && wrapMode != WrapMode.PingPong && wrapMode != WrapMode.ClampForever;
	}

	// Clips are states made on demand (1 s long unless set); a playing state's time runs on each frame until its length.
	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationCullingType cullingType { get; set; }

		/// <summary>
		/// An unknown name creates a new state here, whereas Unity returns null for a clip that
		/// does not exist.
		/// </summary>
		public AnimationState this[string name] =>
			states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };

		public IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();

		public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.enabled;

		public bool Play(string animation)
		{
			foreach (var s in states.Values) if (s.name != animation) Halt(s);
			var state = this[animation];
			if (!state.enabled)
			{
				state.time = 0f;
				state.enabled = true;
			}
			return true;
		}

		/// <summary>
		/// This plays the clip at once and ignores fadeLength, unlike Unity, which blends over
		/// fadeLength.
		/// </summary>
		public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);

		static void Halt(AnimationState s)
		{
			s.enabled = false;
			s.time = 0f;
		}

		internal void Advance(float dt)
		{
			foreach (var s in states.Values.Where(s => s.enabled).ToArray())
			{
				s.time += dt * s.speed;
				if (s.Ends && s.time >= s.length) Halt(s);
			}
		}

		internal override void AfterClone() =>
			states = states.Values.ToDictionary(s => s.name, s => s.Copy());
	}

	public class AudioClip : Object { }

	// Playing from Play until Stop; no sound is made.
	public class AudioSource : Behaviour
	{
		float vol = 1f;
		public float volume { get => vol; set => vol = Mathf.Clamp01(value); }
		public float pitch { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// This only sets isPlaying, so a sound never ends by itself. In Unity, isPlaying turns
		/// false when a non-looping clip finishes.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;

		/// <summary>
		/// This does nothing in the stub, whereas Unity plays the clip at that position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
	}

	public class Texture : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		Material[] mats;

		public bool enabled { get; set; } = true;
		public Material[] materials => mats ??= new[] { new Material { name = name } };
		public Material material { get => materials[0]; set => materials[0] = value; }

		internal override void AfterClone() => mats = mats?.ToArray();
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }

		// No physics simulation runs, so there is nothing to wake.
		public void WakeUp() { }
	}

	// An axis-aligned box: centre transform.position + center, size `size`.
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
				return null;
			}
		}

		internal Vector3 Min => transform.position + center - size / 2f;
		internal Vector3 Max => transform.position + center + size / 2f;

		internal bool Overlaps(Collider o) =>
			Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y && Min.z < o.Max.z && o.Min.z < Max.z;

		// Distance along a unit ray to where it enters the box; false if it misses or starts inside.
		internal bool Hit(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			normal = Vector3.zero;
			Vector3 min = Min, max = Max;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
				float d = axis == 0 ? dir.x : axis == 1 ? dir.y : dir.z;
				float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
				float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
				if (d == 0f)
				{
					if (o < lo || o > hi) { distance = 0; return false; }
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				float sign = -1f;
				if (t1 > t2) { (t1, t2) = (t2, t1); sign = 1f; }
				if (t1 > tmin)
				{
					tmin = t1;
					normal = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
				}
				if (t2 < tmax) tmax = t2;
			}
			distance = tmin;
			return tmin <= tmax && tmin >= 0f;
		}
	}

	public class CharacterController : Collider { }

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform => collider?.transform;
		public Rigidbody rigidbody => collider?.attachedRigidbody;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		// The nearest enabled collider on an active object in the mask that the ray enters within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default;
			var dir = direction.normalized;
			bool found = false;
			foreach (var c in EngineHost.components.OfType<Collider>())
			{
				if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (!c.Hit(origin, dir, out var d, out var n) || d > maxDistance || (found && d >= hitInfo.distance)) continue;
				hitInfo = new RaycastHit { point = origin + dir * d, normal = n, distance = d, collider = c };
				found = true;
			}
			return found;
		}
	}

	public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, HighQualityObstacleAvoidance }

	// Walks its transform straight toward the destination at `speed` while it has a path and is not stopped.
	public class NavMeshAgent : Behaviour
	{
		Vector3 dest;
		bool isStopped;

		public float speed { get; set; } = 3.5f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public float baseOffset { get; set; }
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		public bool autoRepath { get; set; } = true;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public bool hasPath { get; private set; }
		/// <summary>
		/// This is always false here, whereas Unity reports when the path has gone out of date.
		/// </summary>
		public bool isPathStale => false;
		public Vector3 velocity { get; private set; }

		public Vector3 destination { get => dest; set => SetDestination(value); }

		/// <summary>
		/// This always succeeds here, whereas Unity returns false when it cannot request a path.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			dest = target;
			hasPath = true;
			return true;
		}

		public void Stop()
		{
			isStopped = true;
			velocity = Vector3.zero;
		}

		public void Resume() => isStopped = false;

		public void ResetPath()
		{
			hasPath = false;
			velocity = Vector3.zero;
		}

		internal void Advance(float dt)
		{
			if (!hasPath || isStopped) return;
			var to = dest - transform.position;
			var left = to.magnitude - stoppingDistance;
			if (left <= 0f)
			{
				ResetPath();
				return;
			}
			var step = Mathf.Clamp(speed * dt, 0f, left);
			var dir = to.normalized;
			velocity = dir * speed;
			if (updatePosition) transform.position += dir * step;
			if (updateRotation && (dir.x != 0f || dir.z != 0f)) transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, 0f, dir.z));
			if (step >= left) ResetPath();
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}
}
