// Stand-in for the Unity engine (UnityEngine), which is not to be had here: a plain scene of
// GameObjects that runs the scripts' messages frame by frame. It renders nothing and has no physics
// or navigation mesh; a rotation is kept as Euler angles in degrees. The host runs each frame with
// Engine.RunFrame, presses keys with Input.Press and builds the levels through Application.loader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: the live objects, the game clock and the frame.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static double time;

		public static void RunFrame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			// Only Start and Update are called each frame. This stub has no OnEnable, OnDisable,
			// LateUpdate or FixedUpdate, which Unity calls.
			var scripts = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var script in scripts.Where (s => !s.started && s.running)) {
				script.started = true;
				script.Call ("Start");
			}
			foreach (var script in scripts.Where (s => s.running))
				script.Call ("Update");
			foreach (var coroutine in coroutines.Where (c => c.resumeAt <= time).ToList ())
				coroutine.Step ();
			foreach (var agent in objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<NavMeshAgent> ()).ToList ())
				agent.Move ();
			foreach (var due in objects.Where (o => o.destroyAt <= time).ToList ())
				due.Kill ();
			Input.pressed.Clear ();
		}
	}

	internal class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;

		internal void Step ()
		{
			Engine.coroutines.Remove (this);
			// A coroutine here ends only when its object is destroyed. Unity also stops it when
			// the object is deactivated.
			if (!owner.gameObject || !routine.MoveNext ())
				return;
			var wait = routine.Current as WaitForSeconds;
			resumeAt = Engine.time + (wait != null ? wait.seconds : 0);
			Engine.coroutines.Add (this);
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void Destroy (GameObject obj, float t)
		{
			obj.destroyAt = Math.Min (obj.destroyAt, Engine.time + t);
		}

		/// <summary>
		/// Copies the object and its components; script fields that point to the original, its
		/// transform or its components point to the copy's, as within a prefab.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			// The copy always starts active and takes no rotation, because the rotation argument
			// is ignored and the angles are not copied. Unity's copy keeps the original's active
			// state and gets the given rotation.
			var copy = new GameObject (original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.localScale = original.transform.localScale;
			var copies = new Dictionary<object, object> { { original, copy }, { original.transform, copy.transform } };
			foreach (var component in original.components.Skip (1)) {
				var clone = (Component) component.MemberwiseClone ();
				clone.gameObject = copy;
				var script = clone as MonoBehaviour;
				if (script != null)
					script.awoken = script.started = false;
				copies [component] = clone;
				copy.components.Add (clone);
			}
			foreach (var script in copy.components.OfType<MonoBehaviour> ())
				foreach (var field in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					var value = field.GetValue (script);
					if (value != null && copies.ContainsKey (value))
						field.SetValue (script, copies [value]);
				}
			copy.Wake ();
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal double destroyAt = double.PositiveInfinity;

		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform) components [0]; } }

		public Animation animation { get { return GetComponent<Animation> (); } }

		public T AddComponent<T> () where T : Component
		{
			return (T) AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			var component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			Wake ();
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			Wake ();
		}

		/// <summary>
		/// Awake, once, for each script of an active object.
		/// </summary>
		internal void Wake ()
		{
			foreach (var script in components.OfType<MonoBehaviour> ().Where (s => activeSelf && !s.awoken).ToList ()) {
				script.awoken = true;
				script.Call ("Awake");
			}
		}

		internal void Kill ()
		{
			// No OnDestroy is called here, unlike Unity.
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
			Engine.objects.Remove (this);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				received |= script.Call (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine ("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage (methodName, value, options);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		internal bool running { get { return gameObject && gameObject.activeSelf; } }

		/// <summary>
		/// Calls the script's method of that name, whatever its access, with value where it takes one.
		/// </summary>
		internal bool Call (string methodName, object value = null)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			var parameters = method.GetParameters ();
			method.Invoke (this, parameters.Length == 0 ? null : new [] { Convert.ChangeType (value, parameters [0].ParameterType) });
			return true;
		}

		public void StartCoroutine (IEnumerator routine)
		{
			new Coroutine { owner = this, routine = routine }.Step ();
		}

		public void StartCoroutine_Auto (IEnumerator routine)
		{
			StartCoroutine (routine);
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		/// <summary>
		/// Unity composes rotations as quaternions in local space. This stub adds Euler angles and
		/// wraps each into [0, 360), which differs when turns about several axes are combined.
		/// </summary>
		public void Rotate (Vector3 eulers)
		{
			var sum = eulerAngles + eulers;
			eulerAngles = new Vector3 (Wrap (sum.x), Wrap (sum.y), Wrap (sum.z));
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}

		/// <summary>
		/// Turns the position about the unit axis through point (Rodrigues' formula), and the rotation with it.
		/// </summary>
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			var v = position - point;
			float cos = (float) Math.Cos (angle * Math.PI / 180), sin = (float) Math.Sin (angle * Math.PI / 180);
			var cross = new Vector3 (axis.y * v.z - axis.z * v.y, axis.z * v.x - axis.x * v.z, axis.x * v.y - axis.y * v.x);
			float dot = axis.x * v.x + axis.y * v.y + axis.z * v.z;
			position = point + v * cos + cross * sin + axis * (dot * (1 - cos));
			Rotate (axis * angle);
		}

		static float Wrap (float degrees)
		{
			return (degrees % 360 + 360) % 360;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		/// <summary>
		/// The host's key press, seen by GetKeyDown during the next frame.
		/// </summary>
		public static void Press (KeyCode key)
		{
			pressed.Add (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return pressed.Contains (key);
		}
	}

	public static class Application
	{
		/// <summary>
		/// The host's builder of a level's objects.
		/// </summary>
		public static Action<int> loader;
		public static int loadedLevel { get; private set; }
		public static string openedURL;
		public static bool hasQuit;

		public static void LoadLevel (int index)
		{
			foreach (var o in Engine.objects.ToList ())
				o.Kill ();
			loadedLevel = index;
			// Unity finishes a level load later. Here the old objects go and the new level is
			// built before LoadLevel returns.
			loader (index);
		}

		public static void OpenURL (string url)
		{
			// No page is opened here, unlike Unity; the link is only recorded and printed.
			openedURL = url;
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit ()
		{
			hasQuit = true;
			Console.WriteLine ("Quit");
		}
	}

	public static class Screen
	{
		public static bool lockCursor;
	}

	public static class Mathf
	{
		public static float Floor (float f) { return (float) Math.Floor (f); }

		public static int RoundToInt (float f) { return (int) Math.Round (f); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (max - min) * generator.Next (16777217) / 16777216f;
		}
	}

	public class Renderer : Component
	{
		public Material[] materials;

		/// <summary>
		/// Unity's material and materials give per-renderer copies. This stub returns the array and
		/// its elements as they were set.
		/// </summary>
		public Material material { get { return materials [0]; } }
	}

	public class Material
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public void SetFloat (string propertyName, float value) { values [propertyName] = value; }

		public float GetFloat (string propertyName) { return (float) values [propertyName]; }

		public void SetTextureOffset (string propertyName, Vector2 offset) { values [propertyName] = offset; }

		public Vector2 GetTextureOffset (string propertyName) { return (Vector2) values [propertyName]; }

		public override string ToString ()
		{
			return string.Join (" ", values.Select (v => string.Format ("{0}={1:F2}", v.Key, v.Value)));
		}
	}

	/// <summary>
	/// Plays one clip at a time, by name; the default clip plays from the start, as the engine's does.
	/// </summary>
	public class Animation : Component
	{
		AnimationClip defaultClip;
		// Made on first use, so that a copy of a prefab that never ran gets states of its own.
		Dictionary<string, AnimationState> states;

		public string playing;

		public AnimationClip clip
		{
			get { return defaultClip; }
			set { defaultClip = value; playing = value.name; }
		}

		public AnimationState this [string name]
		{
			get {
				// Unity gives null for a name with no state. This stub makes a state with speed 1
				// for any name.
				states = states ?? new Dictionary<string, AnimationState> ();
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		public void Play (string animation)
		{
			playing = animation;
		}

		public bool IsPlaying (string name)
		{
			// Nothing ends a clip here: the last name played stays playing until another is
			// played, whereas Unity's non-looping clips stop.
			return playing == name;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class AnimationClip : Object
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>
	/// Walks its object straight to the destination at speed; there is no navigation mesh.
	/// </summary>
	public class NavMeshAgent : Component
	{
		readonly float speed = 3.5f;
		Vector3 target;
		bool going;

		public Vector3 destination
		{
			set { target = value; going = true; }
		}

		public void Stop (bool stopUpdates)
		{
			going = false;
		}

		internal void Move ()
		{
			if (!going)
				return;
			float step = speed * Time.deltaTime, left = Vector3.Distance (transform.position, target);
			transform.position = left <= step ? target : transform.position + (target - transform.position) * (step / left);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class HideInInspector : Attribute
	{
	}
}
