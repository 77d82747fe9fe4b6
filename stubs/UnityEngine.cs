// Stand-in for the Unity engine: the members that the scripts call, and Engine, which plays the host's part of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Rendering
{
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine
{
	public class SerializeField : Attribute
	{
	}

	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// Unity destroys an object only after the current Update loop. Here the flag is set at
		/// once, so the implicit bool turns false straight away.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}

		/// <summary>
		/// Only GameObject originals are copied here, and rotation is ignored. The copy is always
		/// active, unlike Unity, where a clone keeps the original's active state and takes its
		/// children along.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = (original as GameObject).Copy();
			copy.transform.position = position;
			return copy as T;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.all.Where(g => g.activeSelf && !g.destroyed).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new();

		internal List<Component> components = new();

		public string tag = "Untagged";

		public int layer;

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			GameObject.all.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public GameObject gameObject => this;

		public void SetActive(bool value)
		{
			this.activeSelf = value;
		}

		public static GameObject Find(string name)
		{
			return Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			this.components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(this.name + "(Clone)") { tag = this.tag, layer = this.layer };
			copy.components = this.components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			return copy;
		}

		internal void Send(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in this.components.OfType<MonoBehaviour>())
			{
				if (!this.destroyed)
				{
					behaviour.Call(methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => this.gameObject.transform;

		public string tag => this.gameObject.tag;

		public bool CompareTag(string tag)
		{
			return this.gameObject.tag == tag;
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)this.MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		public bool isActiveAndEnabled => this.enabled && this.gameObject.activeSelf && !this.gameObject.destroyed;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			this.StartCoroutine(this.Later(methodName, time));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
			return new Coroutine();
		}

		private IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			this.Call(methodName, null);
		}

		internal void Call(string methodName, object value)
		{
			MethodInfo method = this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, value == null ? null : new[] { value });
		}
	}

	public sealed class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		private Transform parentTransform;

		public Vector3 position
		{
			get => this.parent == null ? this.localPosition : this.parent.position + Vector3.Scale(this.parent.localScale, this.localPosition);
			set => this.localPosition = this.parent == null ? value : Vector3.Scale(value - this.parent.position, new Vector3(1f / this.parent.localScale.x, 1f / this.parent.localScale.y, 1f / this.parent.localScale.z));
		}

		public Transform parent
		{
			get => this.parentTransform;
			set => this.SetParent(value);
		}

		public void SetParent(Transform parent)
		{
			Vector3 world = this.position;
			this.parentTransform = parent;
			this.position = world;
		}

		public void Translate(Vector3 translation)
		{
			this.position += translation;
		}

		public void Translate(float x, float y, float z)
		{
			this.Translate(new Vector3(x, y, z));
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 left => new Vector2(-1f, 0f);

		public float this[int index] => index == 0 ? this.x : this.y;

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => MathF.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);

		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toward = target - current;
			float distance = toward.magnitude;
			return distance <= maxDistanceDelta ? target : current + toward * (maxDistanceDelta / distance);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1E-05f;

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;

		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		None,
		Space,
		Escape,
		LeftArrow,
		RightArrow
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new();

		public static readonly HashSet<KeyCode> pressed = new();

		public static bool GetKey(KeyCode key) => Input.held.Contains(key) || Input.pressed.Contains(key);

		public static bool GetKeyDown(KeyCode key) => Input.pressed.Contains(key);

		public static bool GetKeyDown(string name) => Input.GetKeyDown(Enum.Parse<KeyCode>(name, true));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogWarning(object message) => Console.WriteLine(message);

		/// <summary>
		/// This stub draws nothing, whereas Unity draws the ray in the scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}
	}

	public static class Application
	{
		public static bool isPlaying { get; private set; } = true;

		/// <summary>
		/// This stub only clears isPlaying, unlike Unity, which closes the running player.
		/// </summary>
		public static void Quit()
		{
			Application.isPlaying = false;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for one run only, unlike Unity's PlayerPrefs, which keep them
		/// between runs.
		/// </summary>
		private static readonly Dictionary<string, int> saved = new();

		public static int GetInt(string key, int defaultValue = 0) => PlayerPrefs.saved.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) => PlayerPrefs.saved[key] = value;

		public static void DeleteAll() => PlayerPrefs.saved.Clear();
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// This stub prints the clip name instead of playing it, and the tests count these lines.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("[sound] " + clip.name);
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> flags = new();

		public void SetBool(string name, bool value) => this.flags[name] = value;

		public bool GetBool(string name) => this.flags.GetValueOrDefault(name);
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;

		public bool flipX;

		/// <summary>
		/// Unity's bounds are the sprite's world-space box; here the size is just the transform's
		/// scale.
		/// </summary>
		public Bounds bounds => new Bounds { size = this.transform.localScale };
	}

	public enum ForceMode2D
	{
		Impulse = 1
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public float gravityScale = 1f;

		public float mass = 1f;

		/// <summary>
		/// The mode is ignored, so every force acts as an impulse. Unity's Force mode would scale
		/// the force by the time step.
		/// </summary>
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			this.velocity += force * (1f / this.mass);
		}

		/// <summary>
		/// Unlike Unity's solver, a body here only lands on the top of a solid box it was above
		/// before the move. Sides and undersides never block it.
		/// </summary>
		internal void Move(float step)
		{
			this.velocity += Physics2D.gravity * (this.gravityScale * step);
			float bottom = this.transform.position.y;
			this.transform.position += (Vector3)(this.velocity * step);
			Collider2D box = this.GetComponent<Collider2D>();
			foreach (Collider2D ground in Object.FindObjectsOfType<Collider2D>())
			{
				if (box && ground != box && !ground.isTrigger && !box.isTrigger && this.velocity.y <= 0f && bottom - box.size.y / 2f >= ground.max.y - 0.01f && box.Touches(ground))
				{
					this.transform.position = new Vector3(this.transform.position.x, ground.max.y + box.size.y / 2f, this.transform.position.z);
					this.velocity.y = 0f;
				}
			}
		}
	}

	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1f, 1f);

		public bool isTrigger;

		internal Vector2 min => (Vector2)this.transform.position + this.size * -0.5f;

		internal Vector2 max => (Vector2)this.transform.position + this.size * 0.5f;

		internal bool Touches(Collider2D other)
		{
			return this.max.x + 0.01f >= other.min.x && other.max.x + 0.01f >= this.min.x && this.max.y + 0.01f >= other.min.y && other.max.y + 0.01f >= this.min.y;
		}

		internal float Distance(Vector2 point)
		{
			float dx = Math.Max(Math.Max(this.min.x - point.x, point.x - this.max.x), 0f);
			float dy = Math.Max(Math.Max(this.min.y - point.y, point.y - this.max.y), 0f);
			return MathF.Sqrt(dx * dx + dy * dy);
		}

		internal float Cast(Vector2 origin, Vector2 direction)
		{
			float near = 0f, far = float.PositiveInfinity;
			for (int i = 0; i < 2; i++)
			{
				float from = (this.min[i] - origin[i]) / direction[i], to = (this.max[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(from, to));
				far = Math.Min(far, Math.Max(from, to));
			}
			return near <= far ? near : float.PositiveInfinity;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => this.gameObject.transform;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);

		private static HashSet<(Collider2D, Collider2D)> contacts = new();

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			return Physics2D.OnLayers(layerMask).FirstOrDefault(c => c.Distance(point) <= radius);
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Collider2D nearest = Physics2D.OnLayers(layerMask).OrderBy(c => c.Cast(origin, direction)).FirstOrDefault();
			return new RaycastHit2D { collider = nearest?.Cast(origin, direction) <= distance ? nearest : null };
		}

		public static bool Simulate(float step)
		{
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				body.Move(step);
			}
			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
			HashSet<(Collider2D, Collider2D)> touching = colliders.SelectMany((a, i) => colliders.Skip(i + 1).Where(b => (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Touches(b)).Select(b => (a, b))).ToHashSet();
			foreach ((Collider2D a, Collider2D b) in touching.Except(Physics2D.contacts))
			{
				Physics2D.Contact(a, b, a.isTrigger || b.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
			}
			// Only collision exits are sent. Unlike Unity, no OnTriggerExit2D and no stay messages
			// are ever sent.
			foreach ((Collider2D a, Collider2D b) in Physics2D.contacts.Except(touching).Where(pair => !pair.Item1.isTrigger && !pair.Item2.isTrigger))
			{
				Physics2D.Contact(a, b, "OnCollisionExit2D");
			}
			Physics2D.contacts = touching;
			return true;
		}

		private static void Contact(Collider2D a, Collider2D b, string message)
		{
			bool trigger = message == "OnTriggerEnter2D";
			a.gameObject.Send(message, trigger ? b : new Collision2D { gameObject = b.gameObject });
			b.gameObject.Send(message, trigger ? a : new Collision2D { gameObject = a.gameObject });
		}

		private static IEnumerable<Collider2D> OnLayers(int layerMask)
		{
			return Object.FindObjectsOfType<Collider2D>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0);
		}
	}

	// The host's part: steps one frame in Unity's order, and sets serialized fields as the inspector would.
	public static class Engine
	{
		private static readonly HashSet<MonoBehaviour> started = new();

		private static List<(MonoBehaviour owner, double at, IEnumerator routine)> waits = new();

		private static double clock;

		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Engine.SendAll("Start");
			if (Time.timeScale > 0f)
			{
				Engine.SendAll("FixedUpdate");
				Physics2D.Simulate(Time.deltaTime);
			}
			Engine.SendAll("Update");
			Engine.clock += Time.deltaTime;
			foreach (var wait in Engine.waits.Where(w => w.at <= Engine.clock + 1E-4).ToArray())
			{
				Engine.waits.Remove(wait);
				if (wait.owner.gameObject)
				{
					Engine.Resume(wait.owner, wait.routine);
				}
			}
			GameObject.all.RemoveAll(g => g.destroyed);
			Input.pressed.Clear();
		}

		public static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Engine.waits.Add((owner, Engine.clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), routine));
			}
		}

		private static void SendAll(string message)
		{
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (behaviour.isActiveAndEnabled && (message == "Start" ? Engine.started.Add(behaviour) : Engine.started.Contains(behaviour)))
				{
					behaviour.Call(message, null);
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single
	}

	public struct Scene
	{
		public string name { get; internal set; }

		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		private static readonly string[] scenes = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings/EditorBuildSettings.asset")).Where(l => l.Contains("path:")).Select(l => Path.GetFileNameWithoutExtension(l)).ToArray();

		private static Scene active;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => SceneManager.active;

		public static void LoadScene(string sceneName) => SceneManager.LoadScene(Array.IndexOf(SceneManager.scenes, sceneName));

		/// <summary>
		/// Unity finishes LoadScene in the next frame. Here the old objects are destroyed and the
		/// new scene is built before the call returns.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			GameObject.all.ForEach(Object.Destroy);
			GameObject.all.Clear();
			SceneManager.active = new Scene { name = SceneManager.scenes[sceneBuildIndex], buildIndex = sceneBuildIndex };
			SceneManager.sceneLoaded?.Invoke(SceneManager.active, LoadSceneMode.Single);
		}
	}
}
