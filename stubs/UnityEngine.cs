// Stand-in for the Unity engine (UnityEngine), which can't be had here: not the engine, only the
// members that src/ and the start call, doing what the game's scripts rely on (objects and their
// hierarchy, the frame with its lifecycle calls and coroutines, SendMessage, Instantiate, Destroy at
// the frame's end, PlayerPrefs kept in a file). Nothing is drawn; sound, music and addresses are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// A copy of the object, its children and its components, at the scene's root; fields that point
		// at the original's own parts point at the copy's.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = source.Copy(copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in copies.Values.OfType<Component>())
			{
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object n))
						{
							f.SetValue(c, n);
						}
					}
				}
			}
			return copies[original];
		}

		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed in this stub: a component passed in fails the
			// cast and throws, unlike Unity, which then removes just that component.
			PlayerLoop.destroyed.Add((GameObject)obj);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public Transform transform;

		public bool active = true;

		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		// Calls the method on every MonoBehaviour of the object; an IEnumerator method runs as a coroutine.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
			{
				received |= b.Call(methodName, value);
			}
			if (!received)
			{
				// A message that no script receives throws here, where Unity by default only logs
				// this error and carries on.
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		internal GameObject Copy(Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(c => c != transform))
			{
				Component k = c.Clone();
				copies[c] = k;
				copy.components.Add(k);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copies).transform.parent = copy.transform;
			}
			return copy;
		}

		internal void Remove()
		{
			destroyed = true;
			PlayerLoop.objects.Remove(this);
			foreach (Transform child in transform.children)
			{
				child.gameObject.Remove();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public Renderer renderer
		{
			get { return (Renderer)GetComponent(typeof(Renderer)); }
		}

		public Animation animation
		{
			get { return (Animation)GetComponent(typeof(Animation)); }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation;

		public Quaternion localRotation;

		private Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal bool wasEnabled;

		public void StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.MoveNext())
			{
				PlayerLoop.coroutines.Add(c);
			}
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		// Calls the public method of that name, with the value where it takes one; false when there is none.
		internal bool Call(string method, object value = null)
		{
			// GetMethod finds public methods only, so a private OnMouseDown, Start or Update is
			// never called in this stub, unlike Unity, which calls message methods whatever their
			// access.
			MethodInfo m = GetType().GetMethod(method);
			if (m == null)
			{
				return false;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			if (m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
			{
				StartCoroutine(routine);
			}
			return true;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;

		internal IEnumerator routine;

		private int frame;

		private float time;

		// Runs to the next yield: null resumes next frame, WaitForSeconds after that much game time.
		internal bool MoveNext()
		{
			if (!routine.MoveNext())
			{
				return false;
			}
			frame = Time.frameCount;
			time = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		internal bool due
		{
			get { return Time.frameCount > frame && Time.time >= time; }
		}
	}

	// The host's side of the stand-in: what the start calls to load a scene and drive its frames.
	public static class PlayerLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();

		internal static List<Coroutine> coroutines = new List<Coroutine>();

		internal static List<GameObject> destroyed = new List<GameObject>();

		public static bool quitting;

		// A new launch: no objects, coroutines or time, and PlayerPrefs read again from its file.
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			destroyed.Clear();
			Time.frameCount = 0;
			quitting = false;
			PlayerPrefs.prefs = null;
		}

		// One frame: OnEnable and Start where due, Update, the coroutines that are due, then the Destroy calls.
		public static void Step()
		{
			Time.frameCount++;
			// No Awake or OnDisable is ever called in this stub, unlike Unity, which calls Awake
			// when a script's object is created and OnDisable when it is deactivated.
			MonoBehaviour[] scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in scripts)
			{
				bool enabled = b.gameObject.activeInHierarchy;
				if (enabled && !b.wasEnabled)
				{
					b.Call("OnEnable");
				}
				b.wasEnabled = enabled;
				if (enabled && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in scripts.Where(b => b.gameObject.activeInHierarchy))
			{
				b.Call("Update");
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.gameObject.destroyed || (c.due && !c.MoveNext()))
				{
					coroutines.Remove(c);
				}
			}
			foreach (GameObject g in destroyed)
			{
				g.transform.parent = null;
				g.Remove();
			}
			destroyed.Clear();
		}

		// A frame, then more until no coroutine waits, for at most that much game time or until the
		// application quits.
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			do
			{
				Step();
			}
			while (!quitting && coroutines.Count > 0 && Time.time < end);
		}
	}

	public static class Time
	{
		public static int frameCount;

		public static float time
		{
			get { return frameCount / 60f; }
		}

		public static float deltaTime
		{
			// Every frame lasts exactly a sixtieth of a second here, unlike Unity, where deltaTime
			// is the measured length of the last frame.
			get { return 1 / 60f; }
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		// The key the start presses for the frame.
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";

		internal static Dictionary<string, int> prefs;

		private static Dictionary<string, int> Prefs
		{
			get
			{
				return prefs ??= File.Exists(file) ? File.ReadLines(file).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
		}

		public static int GetInt(string key)
		{
			return Prefs.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(p => p.Key + " " + p.Value));
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		// Keeps the settings; the program ends after this frame.
		public static void Quit()
		{
			PlayerPrefs.Save();
			PlayerLoop.quitting = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Color color;

		public Vector2 mainTextureOffset;

		private Dictionary<string, Vector4> colors = new Dictionary<string, Vector4>();

		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetColor(string name, Vector4 value)
		{
			colors[name] = value;
		}

		public Vector4 GetColor(string name)
		{
			// A name never set with SetColor throws KeyNotFoundException in this stub, unlike
			// Unity, which does not throw here.
			return colors[name];
		}

		public void SetTextureOffset(string name, Vector2 value)
		{
			offsets[name] = value;
		}

		public Vector2 GetTextureOffset(string name)
		{
			return offsets[name];
		}
	}

	public class Animation : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		/// <summary>
		/// Rewind and Sample do nothing in this stub, while Unity moves the animation back to its
		/// start and applies its current pose.
		/// </summary>
		public void Rewind()
		{
		}

		public void Sample()
		{
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		private float volumeLevel = 1;

		public float volume
		{
			get { return volumeLevel; }
			set
			{
				if (value != volumeLevel)
				{
					Console.WriteLine(FormattableString.Invariant($"music volume {value}"));
				}
				volumeLevel = value;
			}
		}

		public void Play()
		{
			Console.WriteLine(FormattableString.Invariant($"music {clip.name} volume {volume}"));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Console.WriteLine(FormattableString.Invariant($"sound {clip.name} volume {volume}"));
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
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
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
	}
}
