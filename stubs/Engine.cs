// Stand-in for the Unity engine's object model and player loop (Object, GameObject, Component,
// MonoBehaviour, Time, Input, Screen, Application, PlayerPrefs, UnityScript's parseFloat). It is not
// Unity: it holds only what the game's scripts call, written from their calls, plus PlayerLoop and a
// few members marked "host", through which a host (the tests, example/) runs frames and gives input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool alive { get { return !destroyed; } }

		// As in Unity, a destroyed object equals null and converts to false.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || !a.alive, bNull = (object)b == null || !b.alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object obj) { return obj != null; }
		public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Makes an active clone of a GameObject: its components' fields are copied, and references
		// to the original or its components point at the clone's; then the clone awakes.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			// Only a GameObject can be cloned here, so a Component argument throws
			// InvalidCastException; Unity would clone the component's object and return the copied
			// component. The clone is also always made active, while Unity's copy keeps the
			// original's active state.
			GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag, active = false };
			clone.components.Clear();
			foreach (Component c in source.components)
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				copy.awoken = copy.started = false;
				clone.components.Add(copy);
			}
			foreach (Component copy in clone.components)
				for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, Remap(f.GetValue(copy), source, clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.active = true;
			return clone;
		}

		static object Remap(object value, GameObject from, GameObject to)
		{
			if (ReferenceEquals(value, from))
				return to;
			Component c = value as Component;
			if ((object)c != null && ReferenceEquals(c.gameObject, from))
				return to.components[from.components.IndexOf(c)];
			Object[] array = value as Object[];
			if (array == null)
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue(Remap(array[i], from, to), i);
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t)
		{
			PlayerLoop.destroys.Add(new KeyValuePair<Object, double>(obj, PlayerLoop.time + t));
		}

		internal void DestroyNow()
		{
			destroyed = true;
			GameObject g = this as GameObject;
			if ((object)g != null)
				PlayerLoop.scene.Remove(g);
			else
				((Component)this).gameObject.components.Remove((Component)this);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject;
			((object)g != null ? g : ((Component)target).gameObject).keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject g in PlayerLoop.scene.ToArray())
			{
				T found = g.active ? g.GetComponent<T>() : null;
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool activeSelf = true;
		/// <summary>
		/// Any string can be set here, while Unity throws when the tag is not defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			PlayerLoop.scene.Add(this);
		}

		// Making an object active awakes the components that have not awoken yet.
		public bool active
		{
			get { return activeSelf; }
			set
			{
				activeSelf = value;
				foreach (Component c in components.ToArray())
					if (value && !c.awoken)
					{
						c.awoken = true;
						c.Call("Awake");
					}
			}
		}
		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// A null GUIStyle field that the inspector would show gets a new GUIStyle, as Unity's
		// serializer gives one.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			for (Type t = typeof(T); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
						f.SetValue(c, new GUIStyle());
			components.Add(c);
			active = activeSelf;
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Object { return (T)(object)components.Find(c => c is T); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		// Calls the method, whatever its access, on each behaviour of this object.
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(methodName, Component.methods) : null;
				if (m == null)
					continue;
				received = true;
				Component.Invoke(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			if (!received)
				MonoBehaviour.print("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return PlayerLoop.scene.Find(g => g.active && g.tag == tag);
		}
	}

	public class Component : Object
	{
		internal const BindingFlags methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool alive { get { return !destroyed && gameObject.alive; } }

		internal void Call(string methodName)
		{
			MethodInfo m = this is MonoBehaviour ? GetType().GetMethod(methodName, methods, null, Type.EmptyTypes, null) : null;
			if (m != null)
				Invoke(this, m, null);
		}

		internal static void Invoke(Component target, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Console.WriteLine(message); }

		// Runs to the first yield at once; the rest runs in the player loop.
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Step(new PlayerLoop.Routine { owner = this, body = routine });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			// Due times are kept apart from frame times, so the calls do not drift.
			for (double next = PlayerLoop.time + time; ; next += repeatRate)
			{
				yield return new WaitForSeconds((float)(next - PlayerLoop.time));
				Call(methodName);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	// Host: the player loop.
	public static class PlayerLoop
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
			public int frame;
		}

		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static double time;
		public static int frameCount;
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();

		// One frame of the given length in seconds, in the order that the engine runs it.
		public static void Run(float delta)
		{
			frameCount++;
			Time.deltaTime = delta * Time.timeScale;
			time += Time.deltaTime;
			Input.NextFrame();
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Live(false))
			{
				b.started = true;
				b.Call("Start");
			}
			Each("Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frameCount && time >= r.at && routines.Remove(r) && r.owner)
					Step(r);
			Each("LateUpdate");
			foreach (MonoBehaviour b in Live(true))
			{
				GUI.matrix = Matrix4x4.identity;
				// OnGUI runs once per frame here. Unity may call it several times a frame, once
				// for each GUI event.
				b.Call("OnGUI");
			}
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (time >= d.Value && destroys.Remove(d) && d.Key)
					d.Key.DestroyNow();
			if (Application.levelToLoad >= 0)
			{
				foreach (GameObject g in scene.ToArray())
					if (!g.keep)
						g.DestroyNow();
				Application.loadedLevel = Application.levelToLoad;
				Application.levelToLoad = -1;
				Action build;
				if (levels.TryGetValue(Application.loadedLevel, out build))
					build();
			}
			GoogleMobileAds.Api.InterstitialAd.FinishLoads();
			GUI.tap = null;
		}

		static void Each(string methodName)
		{
			foreach (MonoBehaviour b in Live(true))
				if (b)
					b.Call(methodName);
		}

		static List<MonoBehaviour> Live(bool started)
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray())
				if (g.active)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && c.started == started)
							live.Add((MonoBehaviour)c);
			return live;
		}

		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = time + (wait != null ? wait.seconds : 0);
			r.frame = frameCount;
			routines.Add(r);
		}

		// For the tests: an empty scene and everything the stand-ins keep back to its start.
		public static void Reset()
		{
			foreach (GameObject g in scene.ToArray())
				g.DestroyNow();
			destroys.Clear();
			routines.Clear();
			levels.Clear();
			time = frameCount = 0;
			Time.timeScale = 1;
			Screen.width = 1280;
			Screen.height = 800;
			PlayerPrefs.DeleteAll();
			Input.NextFrame();
			Input.NextFrame();
			GUI.tap = null;
			GUI.drawn.Clear();
			Application.levelToLoad = -1;
			Application.loadedLevel = -1;
			Application.quitRequested = false;
			Application.openedURL = null;
			Social.reports.Clear();
			GoogleMobileAds.Api.MobileAds.initialized.Clear();
			GoogleMobileAds.Api.BannerView.made.Clear();
			GoogleMobileAds.Api.InterstitialAd.made.Clear();
			UnityEngine.Advertisements.Advertisement.Reset();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>
	/// Escape has the value 0 here, not Unity's 27.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input
	{
		static readonly List<KeyCode> pressed = new List<KeyCode>(), down = new List<KeyCode>();

		// Host: a key pressed before the next frame, and a tap at screen pixels for it.
		public static void Press(KeyCode key) { pressed.Add(key); }
		public static void Tap(float x, float y) { GUI.tap = new Vector2(x, y); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		internal static void NextFrame()
		{
			down.Clear();
			down.AddRange(pressed);
			pressed.Clear();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain fields fixed at 1280 by 800, while Unity reports the device's screen.
		/// </summary>
		public static int width = 1280, height = 800, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		internal static int levelToLoad = -1;
		public static int loadedLevel { get; internal set; }
		// Host: what the game asked of the device.
		public static bool quitRequested;
		public static string openedURL;

		public static void LoadLevel(int index) { levelToLoad = index; }
		public static void LoadLevelAsync(int index) { levelToLoad = index; }
		/// <summary>
		/// Only records the request; Unity closes the player.
		/// </summary>
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedURL = url; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this run and are not saved to disk as Unity's are.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { float v; return floats.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetFloat(string key, float value) { floats[key] = value; }

		public static void DeleteAll()
		{
			ints.Clear();
			floats.Clear();
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static float parseFloat(int value) { return value; }
	}
}
