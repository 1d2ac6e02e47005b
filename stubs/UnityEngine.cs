// Stand-in for the Unity engine, which can't be had here: only the members that src/ and the start
// call, and the engine's frame loop. Nothing is drawn or played: what a player would see or hear is
// a line on standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public override string ToString () => "(" + Engine.Text (x) + ", " + Engine.Text (y) + ", " + Engine.Text (z) + ")";
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public override string ToString () => "RGBA(" + Engine.Text (r) + ", " + Engine.Text (g) + ", " + Engine.Text (b) + ", " + Engine.Text (a) + ")";
	}

	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Components are copied with MemberwiseClone, so fields that point at other objects or
			// components still point at the originals. Unity instead remaps references to the
			// copied object's own components.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject (source.name + "(Clone)") { tag = source.tag };
			clone.components.Clear ();
			foreach (Component component in source.components)
				clone.components.Add (component.Copy (clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.objects.Add (clone);
			Engine.Log ("spawned " + clone.name + " at " + position);
			return original is GameObject ? clone : clone.components[source.components.IndexOf ((Component)original)];
		}

		/// <summary>
		/// The whole GameObject is removed even when a component is passed. In Unity, destroying a
		/// component removes only that component.
		/// </summary>
		public static void Destroy (Object obj, float t) {
			GameObject target = obj as GameObject ?? ((Component)obj).gameObject;
			Engine.After (target, t, 0, () => Engine.Remove (target));
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();

		internal virtual Component Copy (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			InvokeRepeating (methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			MethodInfo method = Engine.Method (this, methodName);
			if (method == null)
				Engine.Log ("Invoke: " + GetType ().Name + " has no method " + methodName);
			else
				Engine.After (gameObject, time, repeatRate, () => method.Invoke (this, null));
		}

		internal override Component Copy (GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.Copy (owner);
			copy.started = false;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
		}

		public Transform transform => (Transform)components[0];

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// A tag that no object has gives an empty array in this stub. Unity throws if the tag is
		/// not defined in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.Where (o => o.tag == tag).ToArray ();
	}

	public class Material {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material ();

		internal override Component Copy (GameObject owner) {
			Renderer copy = (Renderer)base.Copy (owner);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play () {
			Engine.Log ("sound " + clip.name);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Engine.Log ("sound " + clip.name + " at " + position);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int seed { set { generator = new System.Random (value); } }

		// Both ends possible.
		public static float Range (float min, float max) => min + (max - min) * generator.Next (0x1000001) / 0x1000000;

		// The upper end excluded.
		public static int Range (int min, int max) => generator.Next (min, max);
	}

	public static class Time {
		/// <summary>
		/// Time advances a fixed 0.02 s per frame run and stands still between commands, unlike
		/// Unity, where it follows the clock.
		/// </summary>
		public static float time => Engine.frames * Engine.frameTime;
	}

	public static class Screen {
		public static int sleepTimeout = -2;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) => key != KeyCode.None && key == Engine.key;
	}

	public static class Application {
		public static void LoadLevel (string name) {
			LoadLevel (Array.FindIndex (Engine.scenes, scene => scene.name == name));
		}

		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}

		public static void Quit () {
			Engine.quit = true;
			Engine.Log ("quit");
		}
	}

	// The engine's own part: the build list, the running scene and its frames.
	public static class Engine {
		public const float frameTime = 0.02f;
		public static (string name, Func<GameObject[]> build)[] scenes;
		public static List<GameObject> objects = new List<GameObject> ();
		public static string sceneName;
		public static bool quit;
		internal static int frames, pendingLevel = -1;
		internal static KeyCode key;
		static List<Timer> timers = new List<Timer> ();

		class Timer {
			public float due, repeat;
			public GameObject owner;
			public Action act;
		}

		public static void Load (int index) {
			objects.Clear ();
			timers.Clear ();
			sceneName = scenes[index].name;
			Log ("scene " + sceneName);
			objects.AddRange (scenes[index].build ());
		}

		// One frame: Start of new scripts, the mouse message to target and the key, Update, due
		// Invokes and Destroys, then a pending LoadLevel.
		public static void Frame (string message, GameObject target, KeyCode pressed) {
			foreach (MonoBehaviour script in Scripts (objects).Where (s => !s.started)) {
				script.started = true;
				Send (script, "Start");
			}
			if (target != null)
				foreach (MonoBehaviour script in Scripts (new [] { target }))
					Send (script, message);
			key = pressed;
			foreach (MonoBehaviour script in Scripts (objects))
				Send (script, "Update");
			key = KeyCode.None;
			for (Timer timer; (timer = timers.Where (t => t.due <= Time.time).OrderBy (t => t.due).FirstOrDefault ()) != null; ) {
				if (timer.repeat > 0)
					timer.due += timer.repeat;
				else
					timers.Remove (timer);
				timer.act ();
			}
			int level = pendingLevel;
			pendingLevel = -1;
			if (level >= 0)
				Load (level);
			frames++;
		}

		public static GameObject Find (string name) => objects.Find (o => o.name == name);

		public static void Log (string text) {
			Console.WriteLine ("[" + Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + "s] " + text);
		}

		internal static string Text (float value) => value.ToString ("0.##", CultureInfo.InvariantCulture);

		internal static MethodInfo Method (MonoBehaviour script, string name) =>
			script.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

		internal static void After (GameObject owner, float time, float repeat, Action act) {
			timers.Add (new Timer { due = Time.time + time, repeat = repeat, owner = owner, act = act });
		}

		internal static void Remove (GameObject target) {
			if (!objects.Remove (target))
				return;
			timers.RemoveAll (t => t.owner == target);
			Log ("removed " + target.name);
		}

		static List<MonoBehaviour> Scripts (IEnumerable<GameObject> owners) =>
			owners.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		static void Send (MonoBehaviour script, string name) {
			Method (script, name)?.Invoke (script, null);
		}
	}
}
