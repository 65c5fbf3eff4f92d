// Plain stand-in for the Unity engine API (assets, rendering, legacy animation, audio, physics),
// run under the .NET SDK. Nothing is drawn or heard; the state the game reads is kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// ---- assets ----

	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		string m_text = "";
		public TextAsset() { }
		public TextAsset(string text) { m_text = text ?? ""; }
		public string text { get { return m_text; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(m_text); } }
		public override string ToString() { return m_text; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset = Vector2.zero, mainTextureScale = Vector2.one;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public void SetTextureOffset(string prop, Vector2 v) { if (prop == "_MainTex") mainTextureOffset = v; else offsets[prop] = v; }
		public void SetTextureScale(string prop, Vector2 v) { if (prop == "_MainTex") mainTextureScale = v; else scales[prop] = v; }
		public Vector2 GetTextureOffset(string prop) { Vector2 v; return prop == "_MainTex" ? mainTextureOffset : offsets.TryGetValue(prop, out v) ? v : Vector2.zero; }
		public Vector2 GetTextureScale(string prop) { Vector2 v; return prop == "_MainTex" ? mainTextureScale : scales.TryGetValue(prop, out v) ? v : Vector2.one; }
	}

	public class Mesh : Object { }
	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length;
	}

	public static class Resources
	{
		static Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		// Assets the start provides under a Resources path (prefabs, clips...).
		public static void Register(string path, Object asset) { registered[path] = asset; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// A registered asset; else a text file under Resources/ for a TextAsset; else a blank
		// placeholder named after the last path segment (a Texture2D when no type is asked).
		public static Object Load(string path, Type type)
		{
			Object o;
			if (registered.TryGetValue(path, out o) && o != null && type.IsInstanceOfType(o))
				return o;
			string key = path + "|" + type.FullName;
			if (cache.TryGetValue(key, out o) && o != null)
				return o;
			string last = path.Substring(path.LastIndexOf('/') + 1);
			o = null;
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				string file = FindFile(path);
				if (file != null)
					o = new TextAsset(File.ReadAllText(file));
			}
			// Unity's Resources.Load gives null for a path with no asset. Here, a path that is
			// neither registered nor a file still yields a blank asset named after its last
			// segment: a 64×64 Texture2D, a one-second AudioClip, an empty TextAsset or a new
			// instance of another non-component type. Only components, GameObject and abstract
			// types give null.
			if (o == null)
			{
				if (type == typeof(Object) || type == typeof(Texture) || type == typeof(Texture2D))
					o = new Texture2D(64, 64);
				else if (type == typeof(AudioClip))
					o = new AudioClip { length = 1f };
				else if (type == typeof(TextAsset))
					o = new TextAsset("");
				else if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject) && !type.IsAbstract)
					o = Activator.CreateInstance(type, true) as Object;
			}
			if (o != null)
			{
				o.name = last;
				cache[key] = o;
			}
			return o;
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			if (File.Exists(full))
				return full;
			string[] found = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			Array.Sort(found, StringComparer.Ordinal);
			return found.Length > 0 ? found[0] : null;
		}
	}

	// ---- rendering ----

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, orthographicSize = 5f;
		public bool orthographic;
		public Color backgroundColor = Color.black;
		public int cullingMask = -1;
		public float aspect { get { return Screen.width / (float)Screen.height; } }

		// An enabled camera tagged "MainCamera", else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in Engine.objects)
				{
					if (!go.activeInHierarchy)
						continue;
					foreach (Component c in go.components)
					{
						Camera cam = c as Camera;
						if (cam == null || !cam.enabled)
							continue;
						if (go.tag == "MainCamera")
							return cam;
						if (first == null)
							first = cam;
					}
				}
				// Unity gives null when no enabled camera is tagged MainCamera; this stub falls
				// back to the first enabled camera it finds.
				return first;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_material;

		public Material material { get { if (m_material == null) m_material = new Material(); return m_material; } set { m_material = value; } }
		public Material sharedMaterial { get { return m_material; } set { m_material = value; } }
		/// <summary>
		/// Only one material is ever kept: the getter returns a one-element array and the setter
		/// keeps just the first entry, whereas Unity keeps one material per slot.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { m_material = value != null && value.Length > 0 ? value[0] : null; } }
		public Material[] sharedMaterials { get { return m_material == null ? new Material[0] : new[] { m_material }; } set { materials = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh, sharedMesh;
	}

	// ---- legacy animation ----

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	// A placeholder clip: a name and a length in seconds.
	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		public bool legacy = true;
		public float frameRate = 30f;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f, time, weight;
		public bool enabled;
		public WrapMode wrapMode;
		public int layer;

		public float length { get { return clip != null ? clip.length : 0f; } }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		public float normalizedSpeed { get { return length > 0f ? speed / length : 0f; } set { speed = value * length; } }
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		List<AnimationState> queued = new List<AnimationState>();
		AnimationClip m_clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;

		// The default clip; Play() plays it.
		public AnimationClip clip
		{
			get { return m_clip; }
			set
			{
				m_clip = value;
				if (value != null && this[value.name] == null)
					AddClip(value, value.name);
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.name == name)
						return s;
				return null;
			}
		}

		public bool isPlaying { get { foreach (AnimationState s in states) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public int GetClipCount() { return states.Count; }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		public void AddClip(AnimationClip clip) { AddClip(clip, clip.name); }
		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null)
				return;
			AnimationState s = this[newName];
			if (s == null)
			{
				s = new AnimationState();
				s.name = newName;
				states.Add(s);
			}
			s.clip = clip;
			s.wrapMode = clip.wrapMode;
		}

		public bool Play() { return m_clip != null && Play(m_clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = Find(name);
			if (s == null)
				return false;
			Start(s, false);
			return true;
		}

		public void CrossFade(string name) { CrossFade(name, 0.3f); }
		public void CrossFade(string name, float fadeLength) { CrossFade(name, fadeLength, PlayMode.StopSameLayer); }
		/// <summary>
		/// There is no fade here: the state starts at full weight at once and the others stop,
		/// whereas Unity blends over fadeLength.
		/// </summary>
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }

		public AnimationState CrossFadeQueued(string name) { return CrossFadeQueued(name, 0.3f, QueueMode.CompleteOthers); }
		public AnimationState CrossFadeQueued(string name, float fadeLength) { return CrossFadeQueued(name, fadeLength, QueueMode.CompleteOthers); }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue) { return CrossFadeQueued(name, fadeLength, queue, PlayMode.StopSameLayer); }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue, PlayMode mode)
		{
			AnimationState s = Find(name);
			if (s == null)
				return null;
			if (queue == QueueMode.PlayNow || !isPlaying)
				Start(s, true);
			else if (!queued.Contains(s))
				queued.Add(s);
			return s;
		}
		public AnimationState PlayQueued(string name, QueueMode queue = QueueMode.CompleteOthers) { return CrossFadeQueued(name, 0f, queue); }

		public void Stop()
		{
			queued.Clear();
			foreach (AnimationState s in states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}
		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}
		public void Rewind() { foreach (AnimationState s in states) s.time = 0f; }

		AnimationState Find(string name)
		{
			AnimationState s = this[name];
			if (s == null)
				Engine.Error("The animation state " + name + " could not be played because it couldn't be found!");
			return s;
		}

		// Stops the others; a state already playing goes on unless rewind is asked.
		void Start(AnimationState s, bool rewind)
		{
			queued.Remove(s);
			if (!rewind)
				queued.Clear();
			// All other states stop whatever their layer, so PlayMode is never consulted; in
			// Unity, StopSameLayer leaves states on other layers playing.
			foreach (AnimationState o in states)
			{
				if (o != s)
				{
					o.enabled = false;
					o.time = 0f;
				}
			}
			if (!s.enabled || rewind)
				s.time = s.speed < 0f ? s.length : 0f;
			s.enabled = true;
			s.weight = 1f;
		}

		WrapMode Wrap(AnimationState s)
		{
			if (s.wrapMode != WrapMode.Default) return s.wrapMode;
			if (s.clip != null && s.clip.wrapMode != WrapMode.Default) return s.clip.wrapMode;
			return wrapMode;
		}

		// Plays at once when awake with a clip (an instantiated prefab); a clip that the start
		// sets after AddComponent plays on the next frame.
		internal override void OnWake()
		{
			if (playAutomatically && clip != null && isActiveAndEnabled)
				Play();
			else
				Engine.autoPlay.Add(this);
		}
		internal override void AfterClone()
		{
			List<AnimationState> copies = new List<AnimationState>();
			foreach (AnimationState s in states)
			{
				AnimationState c = s.Copy();
				c.enabled = false;
				c.time = 0f;
				copies.Add(c);
			}
			states = copies;
			queued = new List<AnimationState>();
		}

		// A non-looping state stops after length/speed seconds of scaled time.
		internal override void FrameTick(float dt, float unscaledDt)
		{
			if (!enabled)
				return;
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled)
					continue;
				s.time += dt * s.speed;
				WrapMode w = Wrap(s);
				if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever)
					continue;
				if ((s.speed >= 0f && s.time >= s.length) || (s.speed < 0f && s.time <= 0f))
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
			if (queued.Count > 0 && !isPlaying)
			{
				AnimationState next = queued[0];
				Start(next, true);
			}
		}
	}

	// ---- audio ----

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1f, pitch = 1f, time;
		bool playing, paused;

		public bool isPlaying { get { return playing && !paused; } }

		public void Play()
		{
			if (clip == null)
				return;
			playing = true;
			paused = false;
			time = 0f;
		}
		/// <summary>
		/// PlayOneShot does nothing in this stub, so no sound plays and isPlaying is unaffected,
		/// whereas Unity plays the clip once alongside the source's own clip.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot) { }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
		public void Stop() { playing = paused = false; time = 0f; }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }

		internal override void OnWake() { if (playOnAwake && enabled) Play(); }
		internal override void AfterClone() { playing = paused = false; time = 0f; }

		// Audio runs on real time; a non-looping source stops after its clip length.
		internal override void FrameTick(float dt, float unscaledDt)
		{
			if (!playing || paused || !enabled || AudioListener.pause)
				return;
			time += unscaledDt * Math.Abs(pitch);
			float len = clip != null ? clip.length : 0f;
			if (time >= len)
			{
				if (loop && len > 0f)
					time %= len;
				else if (!loop)
					Stop();
			}
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	// ---- physics: no collision detection; contacts come from the typed commands ----

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero, angularVelocity = Vector3.zero;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool useGravity = true, freezeRotation, detectCollisions = true;
		bool kinematic;

		// as in the engine, making a body kinematic stops it
		public bool isKinematic { get { return kinematic; } set { kinematic = value; if (value) velocity = angularVelocity = Vector3.zero; } }

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion q) { transform.rotation = q; }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic)
				return;
			float m = mass > 0f ? mass : 1f;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / m); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / m; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}

		internal override void FixedTick(float dt)
		{
			if (isKinematic)
				return;
			if (useGravity)
				velocity += Physics.gravity * dt;
			if (drag > 0f)
				velocity *= Mathf.Clamp01(1f - drag * dt);
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
	}

	public class MeshCollider : Collider { }

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		public bool isGrounded;
		/// <summary>
		/// Move shifts the position by the full motion with no collision, and isGrounded is never
		/// updated. Unity's controller, by contrast, stops at colliders and sets these flags.
		/// </summary>
		public CollisionFlags Move(Vector3 motion) { transform.position += motion; return CollisionFlags.None; }
	}

	public class Collision
	{
		public Collision(Collider other) { collider = other; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Vector3 relativeVelocity { get { Rigidbody r = rigidbody; return r != null ? r.velocity : Vector3.zero; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = ~4, AllLayers = -1;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float maxDistance) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }

		// Tested against the world-axis boxes of enabled BoxColliders on active objects whose
		// layer is in the mask; a ray starting inside a box does not hit it. A miss leaves hit default.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			if (d == Vector3.zero)
				return false;
			float best = maxDistance;
			bool found = false;
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0)
					continue;
				foreach (Component c in go.components)
				{
					// Sphere, capsule, mesh and CharacterController colliders are skipped and box
					// rotation is ignored, so a ray that Unity would stop on them passes through
					// here.
					BoxCollider box = c as BoxCollider;
					if (box == null || !box.enabled)
						continue;
					Vector3 center = go.transform.position + box.center;
					Vector3 s = Vector3.Scale(box.size, go.transform.lossyScale);
					Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2f;
					float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
					int axis = -1;
					bool miss = false;
					for (int i = 0; i < 3 && !miss; i++)
					{
						float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
						float dir = i == 0 ? d.x : i == 1 ? d.y : d.z;
						float lo = (i == 0 ? center.x : i == 1 ? center.y : center.z) - (i == 0 ? half.x : i == 1 ? half.y : half.z);
						float hi = lo + 2f * (i == 0 ? half.x : i == 1 ? half.y : half.z);
						if (Math.Abs(dir) < 1e-9f)
						{
							miss = o < lo || o > hi;
							continue;
						}
						float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
						if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
						if (t1 > tmin) { tmin = t1; axis = i; }
						if (t2 < tmax) tmax = t2;
						miss = tmin > tmax;
					}
					if (miss || tmin < 0f || tmin > best || axis < 0)
						continue;
					best = tmin;
					found = true;
					hitInfo.collider = box;
					hitInfo.distance = tmin;
					hitInfo.point = origin + d * tmin;
					float sign = (axis == 0 ? d.x : axis == 1 ? d.y : d.z) > 0f ? -1f : 1f;
					hitInfo.normal = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
				}
			}
			return found;
		}
	}
}
