// Stand-in for the Unity engine, not the engine itself: only the members that the game's scripts call,
// kept plain, so that they build and run without Unity. Engine.cs holds the engine's own part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool alive => !destroyed;

		// A destroyed object equals null and tests false, as in Unity.
		public static implicit operator bool(Object o) => !(o is null) && o.alive;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0f)
		{
			if (t > 0f)
			{
				Engine.After(obj, t, () => Destroy(obj));
			}
			else if (obj)
			{
				// Here the object counts as destroyed, and equals null, at once; Unity finishes a
				// destroy only after the current Update loop.
				obj.destroyed = true;
				(obj as Component)?.gameObject.components.Remove((Component)obj);
			}
		}

		// Copies the object and its components, fields shallow-copied, and activates the copy.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject from = original as GameObject;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Skip(1) passes over the Transform that every GameObject gets first. Child objects
			// are not copied, and the copy is active whatever the original's state, unlike Unity,
			// which clones children and keeps the original's active state.
			foreach (Component c in from.components.Skip(1))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b)
				{
					b.awake = b.on = b.started = false;
				}
				copy.components.Add(clone);
			}
			return copy as T;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => !destroyed && gameObject.alive;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, on, started;

		public void Invoke(string methodName, float time) => Engine.After(this, time, () => Engine.Call(this, methodName));
		public void StartCoroutine(string methodName) => Engine.Step(this, (System.Collections.IEnumerator)Engine.Call(this, methodName));
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		internal override bool alive => !destroyed && (!transform.parent || transform.parent.gameObject.alive);
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Call(b, methodName, value);
			}
		}

		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(o => o.tag == tag).ToArray();
	}

	// Positions are world positions; a parent only decides whether its children are active and alive.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public Vector3 forward => rotation.forward;
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down => new Vector3(0f, -1f, 0f);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		/// <summary>
		/// A zero vector normalizes to (0, 0, 1) here, while Unity returns the zero vector.
		/// </summary>
		public Vector3 normalized => magnitude > 0f ? this * (1f / magnitude) : new Vector3(0f, 0f, 1f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 to = target - current;
			return to.magnitude <= maxDistanceDelta ? target : current + to.normalized * maxDistanceDelta;
		}
	}

	// A rotation stands for the facing direction alone; the default one faces +z.
	public struct Quaternion
	{
		Vector3 direction;
		public static Quaternion identity => default;
		public static Quaternion LookRotation(Vector3 forward) => new Quaternion { direction = forward };
		internal Vector3 forward => direction.normalized;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing here; Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// Keys held, set by the host.
		public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
	}

	// In memory only.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) ? (int)v : defaultValue;
		public static string GetString(string key) => values.TryGetValue(key, out object v) ? (string)v : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.scene = name;
		public static void OpenURL(string url) => Engine.openedURL = url;
		public static void Quit() => Engine.quit = true;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only records the clip's name; no sound plays.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => Engine.clipsPlayed.Add(clip.name);
	}

	// No state graph: parameters and the current state are kept for the host to read; triggers in the
	// order they were set.
	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public List<string> triggers = new List<string>();
		public string state;
		public Dictionary<string, StateMachineBehaviour[]> behaviours = new Dictionary<string, StateMachineBehaviour[]>();

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
		public void SetBool(string name, bool value) => bools[name] = value;
		public void SetTrigger(string name) => triggers.Add(name);

		public void Play(string stateName)
		{
			state = stateName;
			foreach (StateMachineBehaviour b in behaviours.GetValueOrDefault(stateName, new StateMachineBehaviour[0]))
			{
				b.OnStateEnter(this, default, 0);
			}
		}
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public struct AnimatorStateInfo { }

	public class Collider : Behaviour { }

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject gameObject) => this.gameObject = gameObject;
	}

	// Mass 1: a force acts for one 0.02 s physics step.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool detectCollisions = true;
		public void AddForce(Vector3 force) => velocity += force * 0.02f;
	}

	// isGrounded is set by the host.
	public class CharacterController : Component
	{
		public bool isGrounded;
	}

	public class MeshRenderer : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Camera : Behaviour { }

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// Hits the nearest enabled collider on an active object lying within half a unit of the ray, ahead of
		// the origin and inside maxDistance; one around the origin itself is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 dir = ray.direction.normalized;
			foreach (Collider c in Engine.Live().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled))
			{
				Vector3 to = c.transform.position - ray.origin;
				float along = Vector3.Dot(to, dir);
				if (to.magnitude > 0.5f && along > 0f && along <= maxDistance && (to - dir * along).magnitude <= 0.5f)
				{
					maxDistance = along;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Image : Behaviour { }
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>
		/// Only records the name: no objects are unloaded or loaded, as they would be in Unity.
		/// </summary>
		public static void LoadScene(string sceneName) => Engine.scene = sceneName;
		public static Scene GetActiveScene() => new Scene { name = Engine.scene };
	}
}
