// A plain stand-in for the Unity engine, not Unity itself: only what src/ calls, under Unity's own
// names, and what a host (the tests, the example) needs to build a scene of GameObjects and play it
// frame by frame through EngineLoop. Nothing is rendered, heard or simulated beyond what is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float this [int index] => index == 0 ? x : index == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		// As in Unity, vectors less than 1e-5 apart are equal.
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		/// <summary>
		/// Equals here uses the tolerant ==, so vectors 1e-6 apart are equal; Unity's Equals
		/// compares the components exactly.
		/// </summary>
		public override bool Equals (object other) => other is Vector3 v && this == v;
		/// <summary>
		/// Every vector hashes to 0 here, unlike Unity, which hashes the components.
		/// </summary>
		public override int GetHashCode () => 0;
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float gap = Distance (current, target);
			return gap <= maxDistanceDelta || gap == 0 ? target : current + (target - current) / gap * maxDistanceDelta;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
		static Quaternion AngleAxis (float angle, Vector3 axis) {
			float s = (float)Math.Sin (angle * Math.PI / 360);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (angle * Math.PI / 360));
		}
		// Unity's order: about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		public static Quaternion Euler (Vector3 euler) => Euler (euler.x, euler.y, euler.z);
		public Vector3 eulerAngles => new Vector3 (Degrees (Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))),
			Degrees (Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Degrees (Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
		static float Degrees (double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
		// Only the world's up is used as up.
		public static Quaternion LookRotation (Vector3 forward) {
			forward = forward.normalized;
			return Euler (-Degrees (Math.Asin (forward.y)), Degrees (Math.Atan2 (forward.x, forward.z)), 0);
		}
		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			Quaternion turned = rotation * new Quaternion (point.x, point.y, point.z, 0) * Inverse (rotation);
			return new Vector3 (turned.x, turned.y, turned.z);
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp (t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			double angle = Math.Acos (Math.Min (dot * sign, 1)), sin = Math.Sin (angle);
			float ka = sin < 1e-6 ? 1 - t : (float)(Math.Sin ((1 - t) * angle) / sin), kb = sign * (sin < 1e-6 ? t : (float)(Math.Sin (t * angle) / sin));
			return new Quaternion (ka * a.x + kb * b.x, ka * a.y + kb * b.y, ka * a.z + kb * b.z, ka * a.w + kb * b.w);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color (0, 1, 0);
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min => center - size / 2;
		public Vector3 max => center + size / 2;
		public bool Contains (Vector3 point) {
			Vector3 low = min, high = max;
			return Enumerable.Range (0, 3).All (i => point [i] >= low [i] && point [i] <= high [i]);
		}
		// The distance along the ray to where it comes into the box, through each pair of faces.
		public bool IntersectRay (Ray ray, out float distance) {
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (ray.direction [i] == 0) {
					if (ray.origin [i] < min [i] || ray.origin [i] > max [i]) far = -1;
					continue;
				}
				float from = (min [i] - ray.origin [i]) / ray.direction [i], to = (max [i] - ray.origin [i]) / ray.direction [i];
				near = Math.Max (near, Math.Min (from, to));
				far = Math.Min (far, Math.Max (from, to));
			}
			distance = near;
			return near <= far;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class GameObject {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && scene.Contains (this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform { get; }
		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}
		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity, which calls them on the object's
		/// scripts when its active state changes.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));
		// Components that the type requires come first, as Unity adds them.
		public Component AddComponent (Type componentType) {
			foreach (RequireComponent need in componentType.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Any (need.m_Type0.IsInstanceOfType)) AddComponent (need.m_Type0);
			// No Awake or OnEnable runs on adding a component here, while Unity calls both at once
			// on an active object; Start waits for the next EngineLoop.Frame.
			Component component = (Component)Activator.CreateInstance (componentType);
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public static GameObject Find (string name) => scene.Find (g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A message that no script has a method for is dropped silently here; Unity's SendMessage
		/// logs an error for it by default.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				EngineLoop.Call (script, methodName, value);
		}
	}

	public class Component {
		internal bool on = true;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeInHierarchy)
					found = child.GetComponentInChildren<T> ();
			return found;
		}
	}

	public class Behaviour : Component {
		public bool enabled { get => on; set => on = value; }
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) => EngineLoop.Begin (new Coroutine { owner = this, routine = routine });
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		// As in Unity, a new parent keeps the child where it stands in the world.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 at = position;
				Quaternion turned = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = at;
				rotation = turned;
			}
		}
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler (value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		public void LookAt (Vector3 worldPosition) => rotation = Quaternion.LookRotation (worldPosition - position);
		public void Rotate (Vector3 eulers) => localRotation = localRotation * Quaternion.Euler (eulers);
		public void Rotate (float xAngle, float yAngle, float zAngle) => Rotate (new Vector3 (xAngle, yAngle, zAngle));
		public Transform GetChild (int index) => children [index];
	}

	public class Collider : Component {
		public bool enabled { get => on; set => on = value; }
		public bool isTrigger;
	}

	// An axis-aligned box about the object's position; rotation and scale are not applied.
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
		public Bounds bounds => new Bounds (transform.position + center, size);
	}

	// The floor is the plane y = 0: a move stops there, and grounds only when it went down onto it.
	public class CharacterController : Collider {
		public bool isGrounded { get; private set; }
		/// <summary>
		/// Only the floor stops a move here; Unity's controller is also blocked by the other
		/// colliders in its way.
		/// </summary>
		public void Move (Vector3 motion) {
			if (!enabled)
				return;
			Vector3 to = transform.position + motion;
			isGrounded = motion.y < 0 && to.y <= 0;
			transform.position = new Vector3 (to.x, Math.Max (to.y, 0), to.z);
		}
	}

	public class Collision {
		public Collider collider { get; internal set; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		// The nearest active box along the ray; a box that holds the origin is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			Ray ray = new Ray (origin, direction);
			hitInfo = new RaycastHit { distance = float.MaxValue };
			// Only box colliders can be hit here; Unity also hits character controllers and the
			// other collider shapes.
			foreach (BoxCollider box in EngineLoop.Live<BoxCollider> ())
				if (!box.bounds.Contains (origin) && box.bounds.IntersectRay (ray, out float distance) && distance < hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + ray.direction * distance, distance = distance, collider = box };
			return hitInfo.collider != null;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		string state = "";
		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
		/// <summary>
		/// Any parameter name is taken here; Unity warns on a name that the controller does not
		/// define and leaves it unset.
		/// </summary>
		public void SetBool (string name, bool value) => bools [name] = value;
		public void Play (string stateName) => state = stateName;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new AnimatorStateInfo { state = state };
	}

	public struct AnimatorStateInfo {
		internal string state;
		public bool IsName (string name) => name == state;
	}

	public class Camera : Behaviour {
		public static Camera main => EngineLoop.Live<Camera> ().FirstOrDefault (c => c.tag == "MainCamera");
	}

	public class Material {
		public Color color;
		public Material () { }
		public Material (Material source) => CopyPropertiesFromMaterial (source);
		public void CopyPropertiesFromMaterial (Material mat) => color = mat.color;
	}

	public class AudioClip { }

	// Nothing is heard: there is no sound device here.
	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) { }
	}

	public enum KeyCode { C = 99, Mouse0 = 323 }

	// What the player does, set by the host: the axes, the keys held and the buttons pressed this frame.
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static readonly HashSet<string> buttonsDown = new HashSet<string> ();
		/// <summary>
		/// An axis the host never set reads 0 here; Unity throws an ArgumentException for an axis
		/// that is not set up in the Input Manager.
		/// </summary>
		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float value) ? value : 0;
		public static bool GetKey (KeyCode key) => keys.Contains (key);
		public static bool GetMouseButton (int button) => keys.Contains (KeyCode.Mouse0 + button);
		public static bool GetButtonDown (string buttonName) => buttonsDown.Contains (buttonName);
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the run here; Unity writes them to the device's storage.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) => ints.TryGetValue (key, out int value) ? value : defaultValue;
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public enum LogType { Warning = 2, Log = 3 }

	public static class Application {
		public delegate void LogCallback (string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void Log (object message, LogType type) => logMessageReceived?.Invoke (message.ToString (), "", type);
		public static int loadedLevel => SceneManager.GetActiveScene ().buildIndex;
		public static void LoadLevel (int index) => SceneManager.LoadScene (index);
	}

	public static class Debug {
		public static void Log (object message) => Application.Log (message, LogType.Log);
		public static void LogWarning (object message) => Application.Log (message, LogType.Warning);
		/// <summary>
		/// Draws nothing here; Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	// Unity's player loop, which the host drives: each Frame starts new scripts, runs FixedUpdate
	// and Update, resumes coroutines on scaled time, sends the contacts, then applies a scene load,
	// which sends OnDestroy to the started scripts.
	public static class EngineLoop {
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static HashSet<(Collider, BoxCollider)> touching = new HashSet<(Collider, BoxCollider)> ();
		// What an SDK hands back later, as its callbacks arrive on the next frame.
		internal static readonly List<Action> nextFrame = new List<Action> ();
		static int frameCount;

		internal static List<T> Live<T> () where T : Component =>
			GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).Where (c => c.on).ToList ();

		// Each script is asked at its turn, so what an earlier one turns on or off this frame counts.
		static List<MonoBehaviour> Scripts () => GameObject.scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		static bool IsLive (MonoBehaviour script) => script.on && script.gameObject.activeInHierarchy;

		internal static void Call (MonoBehaviour script, string method, object value) {
			MethodInfo found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				found?.Invoke (script, found.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		internal static Coroutine Begin (Coroutine coroutine) {
			coroutines.Add (coroutine);
			Step (coroutine);
			return coroutine;
		}

		static void Step (Coroutine coroutine) {
			if (!coroutine.routine.MoveNext ()) {
				coroutines.Remove (coroutine);
				return;
			}
			coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			coroutine.frame = frameCount;
		}

		public static void Frame (float seconds) {
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Action> arrived = nextFrame.ToList ();
			nextFrame.Clear ();
			arrived.ForEach (callback => callback ());
			foreach (MonoBehaviour script in Scripts ())
				if (IsLive (script) && started.Add (script))
					Call (script, "Start", null);
			// FixedUpdate runs exactly once per Frame here, with that frame's time; Unity runs it
			// on a fixed step, zero or more times a frame.
			foreach (string step in new [] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour script in Scripts ())
					if (IsLive (script) && started.Contains (script))
						Call (script, step, null);
			// A coroutine ends with its object's deactivation, as in Unity.
			foreach (Coroutine coroutine in coroutines.ToList ())
				if (!coroutine.owner.gameObject.activeInHierarchy)
					coroutines.Remove (coroutine);
				else if (coroutine.frame < frameCount && coroutine.resumeAt <= Time.time + 1e-4f)
					Step (coroutine);
			Contacts ();
			Input.buttonsDown.Clear ();
			if (SceneManager.pending is Scene next) {
				SceneManager.pending = null;
				SceneManager.active = next;
				foreach (MonoBehaviour script in Scripts ().Where (started.Contains))
					Call (script, "OnDestroy", null);
				GameObject.scene.Clear ();
				coroutines.Clear ();
				started.Clear ();
			}
		}

		public static void Run (float seconds, float frame = 0.1f) {
			for (int i = 0; i < Math.Round (seconds / frame); i++)
				Frame (frame);
		}

		// A character controller that comes into an active box sends OnTriggerEnter to both objects
		// when the box is a trigger, else OnCollisionEnter; once for each entry.
		static void Contacts () {
			HashSet<(Collider, BoxCollider)> now = new HashSet<(Collider, BoxCollider)> ();
			foreach (CharacterController mover in Live<CharacterController> ())
				foreach (BoxCollider box in Live<BoxCollider> ())
					if (box.bounds.Contains (mover.transform.position) && now.Add ((mover, box)) && !touching.Contains ((mover, box))) {
						box.gameObject.SendMessage (box.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter", box.isTrigger ? mover : new Collision { collider = mover });
						mover.gameObject.SendMessage (box.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter", box.isTrigger ? box : new Collision { collider = box });
					}
			touching = now;
		}

		// Back to a new start: no objects, no time gone, nothing held or saved.
		public static void Reset () {
			GameObject.scene.Clear ();
			coroutines.Clear ();
			started.Clear ();
			nextFrame.Clear ();
			touching.Clear ();
			Time.timeScale = 1;
			Time.time = 0;
			Input.axes.Clear ();
			Input.keys.Clear ();
			PlayerPrefs.DeleteAll ();
			SceneManager.active = default;
			SceneManager.pending = null;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	// A load ends the current scene's objects after the frame; the host then builds the next scene.
	public static class SceneManager {
		internal static Scene active;
		internal static Scene? pending;
		public static Scene GetActiveScene () => active;
		/// <summary>
		/// A scene loaded by name gets build index -1 here, while Unity gives it the index it has
		/// in the build settings.
		/// </summary>
		public static void LoadScene (string sceneName) => pending = new Scene { name = sceneName, buildIndex = -1 };
		public static void LoadScene (int sceneBuildIndex) => pending = new Scene { buildIndex = sceneBuildIndex };
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour {
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Math.Clamp (value, 0, 1); }
	}
}

namespace UnityEngine.AI {
	// No nav mesh: the path is the straight line to the destination, and the agent moves nothing.
	public class NavMeshAgent : Behaviour {
		public bool updateRotation = true, updatePosition = true;
		public float speed = 3.5f, stoppingDistance;
		public Vector3 destination;
		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}
		public float remainingDistance => Vector3.Distance (transform.position, destination);
		public Vector3 desiredVelocity => (destination - transform.position).normalized * speed;
	}
}

// Only a using of it stands in src/; nothing in it is called.
namespace UnityEngine.Analytics {
	public static class Analytics { }
}
