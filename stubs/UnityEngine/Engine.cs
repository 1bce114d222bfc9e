// Stand-in for the Unity engine, which can't be had here: only what the game's scripts call, and
// the part of the engine that runs them (the build list of scenes and the frame loop). It draws and
// plays nothing; it records what the scripts show and what they do to the engine, for a host or a
// test to read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A scene of the build list: its name and the code that creates its objects and scripts.
	/// </summary>
	public class Scene
	{
		public readonly string name;
		public readonly Action create;

		public Scene(string name, Action create)
		{
			this.name = name;
			this.create = create;
		}
	}

	/// <summary>
	/// What the engine does outside the scripts: it loads scenes and runs frames.
	/// </summary>
	public static class Engine
	{
		/// <summary>Game time that one frame moves on by.</summary>
		public const float Step = 0.02f;
		/// <summary>What the scripts did to the engine, in order: scenes loaded, URLs opened, clips played and changes.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>What the last frame showed: labels, [button captions], &lt;textures&gt;, each with its alpha when faded.</summary>
		public static readonly List<string> Shown = new List<string>();
		/// <summary>The pointer in screen pixels, 0,0 at the top left.</summary>
		public static float PointerX, PointerY;

		internal static bool click;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static IList<Scene> build;
		static int frames;
		static int? next;
		static readonly List<Action> physics = new List<Action>();
		static readonly List<(IEnumerator routine, int frame, float at)> coroutines = new List<(IEnumerator, int, float)>();

		/// <summary>Starts a fresh game on scene 0 of the build list.</summary>
		public static void Start(IList<Scene> scenes)
		{
			build = scenes;
			frames = 0;
			Time.time = 0;
			PlayerPrefs.values.Clear();
			Screen.width = 960;
			Screen.height = 600;
			Screen.fullScreen = false;
			Screen.lockCursor = false;
			AudioListener.volume = 1;
			QualitySettings.SetQualityLevel(0);
			Log.Clear();
			Load(0);
		}

		internal static void Record(string what)
		{
			Log.Add(what);
		}

		internal static int IndexOf(string scene)
		{
			for (int i = 0; i < build.Count; i++)
			{
				if (build[i].name == scene)
				{
					return i;
				}
			}
			return -1;
		}

		internal static bool InBuild(int index)
		{
			return index >= 0 && index < build.Count;
		}

		internal static void LoadAfterFrame(int index)
		{
			next = index;
		}

		/// <summary>An active object of the loaded scene, by name.</summary>
		public static GameObject Find(string name)
		{
			return objects.Find(o => o.activeSelf && o.name == name);
		}

		/// <summary>
		/// Sends OnTriggerEnter, OnTriggerStay or OnTriggerExit from the collider to the scripts of the
		/// named object in the next frame, where physics would run.
		/// </summary>
		public static void Touch(string objectName, string message, Collider other)
		{
			physics.Add(() =>
			{
				GameObject target = Find(objectName);
				if (target != null)
				{
					foreach (MonoBehaviour script in target.Scripts())
					{
						Call(script, message, other);
					}
				}
			});
		}

		/// <summary>One frame, with a click at the pointer or not, and the keys held.</summary>
		public static void Frame(bool click, params KeyCode[] keys)
		{
			frames++;
			Time.time = frames * Step;
			Input.Hold(keys);
			Engine.click = click;
			Shown.Clear();
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach (Action message in physics)
			{
				message();
			}
			physics.Clear();
			foreach (MonoBehaviour script in Scripts())
			{
				Call(script, "Update");
			}
			foreach (var coroutine in coroutines.ToArray())
			{
				if (coroutine.frame < frames && Time.time >= coroutine.at)
				{
					coroutines.Remove(coroutine);
					Resume(coroutine.routine);
				}
			}
			foreach (MonoBehaviour script in Scripts())
			{
				Call(script, "LateUpdate");
			}
			foreach (MonoBehaviour script in Scripts())
			{
				GUI.tooltip = string.Empty;
				GUI.color = Color.white;
				GUI.matrix = Matrix4x4.identity;
				Call(script, "OnGUI");
			}
			if (next != null)
			{
				Load(next.Value);
			}
		}

		/// <summary>Runs a coroutine on to its next yield, and keeps it while it has more.</summary>
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add((routine, frames, Time.time + (wait != null ? wait.seconds : 0)));
			}
		}

		static void Load(int index)
		{
			next = null;
			objects.Clear();
			physics.Clear();
			coroutines.Clear();
			Record("loaded " + index + " " + build[index].name);
			build[index].create();
			foreach (MonoBehaviour script in Scripts())
			{
				Call(script, "Awake");
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.Scripts()).ToList();
		}

		// The scripts declare their messages and coroutines private, so they are found by name.
		internal static MethodInfo Method(MonoBehaviour script, string name)
		{
			return script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static void Call(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = Method(script, message);
			if (method != null)
			{
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			if (active != value)
			{
				Engine.Record((value ? "shown " : "hidden ") + name);
			}
			active = value;
		}

		/// <summary>Adds the component, after those that its RequireComponent attributes ask for.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		internal IEnumerable<MonoBehaviour> Scripts()
		{
			return components.OfType<MonoBehaviour>();
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>The AudioSource of the script's object.</summary>
		public AudioSource audio
		{
			get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); }
		}

		/// <summary>Runs the named IEnumerator method to its first yield now, and on in later frames.</summary>
		public void StartCoroutine(string methodName)
		{
			Engine.Resume((IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Collider : Component
	{
	}

	public class AudioClip
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Engine.Record("played clip");
		}
	}

	public static class AudioListener
	{
		static float level;

		public static float volume
		{
			get { return level; }
			set
			{
				if (level != value)
				{
					Engine.Record("volume " + value.ToString(CultureInfo.InvariantCulture));
				}
				level = value;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	/// <summary>One key-value store for the whole run, shared by every scene; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static float GetFloat(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		static void Set(string key, object value)
		{
			object old;
			if (!values.TryGetValue(key, out old) || !old.Equals(value))
			{
				Engine.Record(key + " = " + Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (values.Remove(key))
			{
				Engine.Record(key + " deleted");
			}
		}
	}

	public static class Screen
	{
		/// <summary>The screen in pixels; a host may set another size.</summary>
		public static int width, height;
		static bool full, locked;

		public static bool fullScreen
		{
			get { return full; }
			set
			{
				if (full != value)
				{
					Engine.Record("full screen " + (value ? "on" : "off"));
				}
				full = value;
			}
		}

		public static bool lockCursor
		{
			get { return locked; }
			set
			{
				if (locked != value)
				{
					Engine.Record(value ? "cursor locked" : "cursor unlocked");
				}
				locked = value;
			}
		}
	}

	public static class Time
	{
		/// <summary>Seconds since the game started.</summary>
		public static float time { get; internal set; }
	}

	public enum KeyCode
	{
		T,
		LeftAlt,
		M,
		Y,
		Return,
		KeypadEnter
	}

	public static class Input
	{
		static KeyCode[] held = new KeyCode[0];
		static KeyCode[] before = new KeyCode[0];

		internal static void Hold(KeyCode[] keys)
		{
			before = held;
			held = keys;
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		/// <summary>True in the frame the key goes down.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !before.Contains(key);
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index)
		{
			if (level != index)
			{
				Engine.Record("quality " + index);
			}
			level = index;
		}
	}

	public static class Mathf
	{
		/// <summary>Goes from 0 up to length and back down as t grows.</summary>
		public static float PingPong(float t, float length)
		{
			float x = t % (2 * length);
			return length - Math.Abs(x - length);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Engine.Record("opened " + url);
		}

		/// <summary>The scene is loaded when the frame ends.</summary>
		public static void LoadLevel(int index)
		{
			Engine.LoadAfterFrame(index);
		}

		public static void LoadLevel(string name)
		{
			Engine.LoadAfterFrame(Engine.IndexOf(name));
		}

		// Every scene in the build list is all there, as in a desktop player.
		public static bool CanStreamedLevelBeLoaded(int index)
		{
			return Engine.InBuild(index);
		}

		public static float GetStreamProgressForLevel(int index)
		{
			return Engine.InBuild(index) ? 1 : 0;
		}
	}
}
