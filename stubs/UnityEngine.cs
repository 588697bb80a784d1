// Stand-in for the Unity engine, the host that runs the scripts: objects, components, messages sent by
// reflection, frames, Invoke, coroutines, scaled time, PlayerPrefs in memory and Input fed by the host.
// Nothing is drawn or heard; what would be is kept as state. Host is its host side, for example/ and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Destroy acts at once here, so the object compares equal to null as soon as the call returns;
	/// Unity delays actual destruction until after the current Update loop.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed && !(o is Component && ((Component)o).gameObject.destroyed); }
		public static implicit operator bool(Object o) { return Alive(o); }
		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object o)
		{
			if (!o) return;
			var go = o as GameObject;
			if (go != null) { go.SetActive(false); go.destroyed = true; Host.objects.Remove(go); return; }
			var c = (Component)o;
			if (c.gameObject.activeInHierarchy) Host.Disable(c as MonoBehaviour);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		public static T FindObjectOfType<T>() where T : class
		{
			return Host.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Host.building && activeInHierarchy) Host.Enable(c as MonoBehaviour);
			return c;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			var tree = transform.Tree().Select(t => t.gameObject).ToList();
			var was = tree.Where(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			if (Host.building) return;
			foreach (var g in tree)
				if (was.Contains(g) != g.activeInHierarchy)
					foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
						if (value) Host.Enable(b); else Host.Disable(b);
		}

		/// <summary>
		/// A method that no script on the object has is skipped silently here, while Unity's
		/// default RequireReceiver option logs an error for it.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				if (value == null) Host.Call(b, method); else Host.Call(b, method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform mParent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return mParent; }
			set { if (mParent != null) mParent.children.Remove(this); mParent = value; if (value != null) value.children.Add(this); }
		}
		/// <summary>
		/// World position here is only the sum of local positions up the parent chain; Unity also
		/// applies each parent's rotation and scale.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		/// <summary>
		/// Adds the angles to the stored Euler angles, while Unity applies the rotation about the
		/// object's local axes.
		/// </summary>
		public void Rotate(Vector3 eulers) { rotation.eulerAngles = rotation.eulerAngles + eulers; }
		internal IEnumerable<Transform> Tree() { return new[] { this }.Concat(children.SelectMany(c => c.Tree())); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: setting it sends no OnEnable or OnDisable, while Unity's enabled
		/// property sends those messages.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string method, float time) { InvokeRepeating(method, time, 0); }
		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			Host.jobs.Add(new Host.Job { owner = this, name = method, due = Time.time + time, repeat = repeatRate, frame = Host.frameCount });
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.Start(this, routine, null); }
		public Coroutine StartCoroutine(string method) { return Host.Start(this, (IEnumerator)Host.Call(this, method), method); }
		public void StopCoroutine(string method)
		{
			foreach (var j in Host.jobs.Where(j => j.owner == this && j.routine != null && j.name == method)) j.stopped = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The host side: builds, loads and unloads scenes, runs frames, and sends the messages.
	/// </summary>
	public static class Host
	{
		public const float frameTime = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Job> jobs = new List<Job>();
		static List<MonoBehaviour> starts = new List<MonoBehaviour>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool building;
		internal static int frameCount;
		/// <summary>The scene names in build order, for LoadLevel(int) and loadedLevel.</summary>
		public static List<string> sceneNames = new List<string>();
		/// <summary>Builds a scene's objects by its name; the host loads them after.</summary>
		public static Action<string> build;
		public static string scene;
		public static string requested;

		internal class Job
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public float due, repeat;
			public int frame;
			public bool stopped;
		}

		static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

		/// <summary>A clean engine and fresh statics: every static field of the given assemblies and of
		/// this one gets back the value it had at the first reset (a copy of an array; a new empty
		/// collection, as each starts empty).</summary>
		public static void Reset(params Assembly[] assemblies)
		{
			if (initial.Count == 0)
				foreach (var f in assemblies.Append(typeof(Host).Assembly).SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
					.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					.Where(f => !f.IsLiteral && !f.IsInitOnly))
					initial[f] = f.GetValue(null);
			foreach (var f in initial.Keys)
			{
				object v = initial[f];
				f.SetValue(null, v is Array ? ((Array)v).Clone() : v is IEnumerable && !(v is string) ? Activator.CreateInstance(v.GetType()) : v);
			}
		}

		public static void Load(string name)
		{
			building = true;
			build(name);
			building = false;
			scene = name;
			foreach (var g in objects.Where(g => g.activeInHierarchy).ToList())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Enable(b);
		}

		public static void Unload()
		{
			foreach (var g in objects.Where(g => g.activeInHierarchy).ToList())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Disable(b);
			foreach (var g in objects) g.destroyed = true;
			objects.Clear();
			jobs.Clear();
			starts.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in starts.ToList())
				if (b && b.enabled && b.gameObject.activeInHierarchy) { starts.Remove(b); b.started = true; Call(b, "Start"); }
			foreach (var b in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (var j in jobs.ToList())
				if (!j.stopped && j.frame < frameCount && Time.time >= j.due) Step(j);
			jobs.RemoveAll(j => j.stopped);
			if (requested != null)
			{
				string next = requested;
				requested = null;
				Unload();
				Load(next);
			}
		}

		/// <summary>Sends OnTriggerEnter to each object's scripts with the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b)
		{
			a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
			b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
		}

		internal static void Enable(MonoBehaviour b)
		{
			if (b == null) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			Call(b, "OnEnable");
			if (!b.started && !starts.Contains(b)) starts.Add(b);
		}

		internal static void Disable(MonoBehaviour b)
		{
			if (b == null || !b.awoken) return;
			foreach (var j in jobs.Where(j => j.owner == b && j.routine != null)) j.stopped = true;
			Call(b, "OnDisable");
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var j = new Job { owner = owner, routine = routine, name = name };
			jobs.Add(j);
			Step(j);
			return new Coroutine();
		}

		static void Step(Job j)
		{
			if (!j.owner) { j.stopped = true; return; }
			if (j.routine == null)
			{
				Call(j.owner, j.name);
				if (j.repeat > 0) j.due += j.repeat; else j.stopped = true;
				return;
			}
			bool more = false;
			try { more = j.routine.MoveNext(); } catch (Exception e) { Debug.LogError(e); }
			if (!more) { j.stopped = true; return; }
			var wait = j.routine.Current as WaitForSeconds;
			j.due = Time.time + (wait == null ? 0 : wait.seconds);
			j.frame = frameCount;
		}

		/// <summary>Calls a script's method by name, private ones too, if it has one. An argument is converted to the number type the method takes.</summary>
		public static object Call(MonoBehaviour target, string method, params object[] args)
		{
			var type = target.GetType();
			string key = type.FullName + "." + method + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (var t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return null;
			var ps = m.GetParameters();
			for (int i = 0; i < args.Length; i++)
				if (args[i] is IConvertible && !ps[i].ParameterType.IsInstanceOfType(args[i])) args[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	public static class Time
	{
		/// <summary>
		/// Writable fields that the host sets each frame; in Unity, time and deltaTime are
		/// read-only and set by the engine.
		/// </summary>
		public static float deltaTime = 0;
		public static float time = 0;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Host.requested = name; }
		public static void LoadLevel(int index) { Host.requested = Host.sceneNames[index]; }
		public static int loadedLevel { get { return Host.sceneNames.IndexOf(Host.scene); } }
		/// <summary>
		/// Only logs the URL; nothing is opened, as Unity would open it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>Mouse input as the host feeds it, frame by frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool down, held, up;
		/// <summary>
		/// The button number is ignored, so every button reads the same state, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonUp(int button) { return up; }
		/// <summary>Host side: the state of the button and where it is for the next frame.</summary>
		public static void Feed(bool isDown, bool isHeld, bool isUp, float x)
		{
			down = isDown; held = isHeld; up = isUp;
			mousePosition = new Vector3(x, 0, 0);
		}
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true;
	}

	public enum ConfigurableJointMotion { Locked, Limited, Free }

	public class ConfigurableJoint : Component
	{
		public ConfigurableJointMotion angularXMotion = ConfigurableJointMotion.Limited, angularYMotion = ConfigurableJointMotion.Limited;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only sets the flag, so isPlaying stays true until Stop; Unity clears it when the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		/// <summary>The alpha that the last CrossFadeAlpha asked for.</summary>
		public float crossFadeAlpha = 1;
		/// <summary>
		/// The duration and ignoreTimeScale are ignored and color is left as it is, while Unity
		/// fades the renderer's alpha over the duration.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { crossFadeAlpha = alpha; }
	}

	public class Image : Graphic { }

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Toggle : MonoBehaviour
	{
		bool on;
		ToggleGroup mGroup;
		/// <summary>
		/// A null group throws here and the toggle stays in an earlier group's list, while Unity
		/// accepts null and takes the toggle out of its old group.
		/// </summary>
		public ToggleGroup group { get { return mGroup; } set { mGroup = value; value.toggles.Add(this); } }
		/// <summary>Turning one on turns the others in its group off.</summary>
		public bool isOn
		{
			get { return on; }
			set { on = value; if (value && mGroup != null) foreach (var t in mGroup.toggles) if (t != this) t.on = false; }
		}
	}

	public class ToggleGroup : MonoBehaviour
	{
		internal List<Toggle> toggles = new List<Toggle>();
		public IEnumerable<Toggle> ActiveToggles() { return toggles.Where(t => t.isOn).ToList(); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) { Host.requested = name; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Only a using names this namespace.
	class Placeholder { }
}
