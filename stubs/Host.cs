// Stand-in for the Unity engine: the frame loop, scenes, time, the system language, a tap and
// PlayerPrefs (kept in memory for the run). Host is the small API through which the example and
// the tests do the engine's part: register scene builders, make prefabs, run frames, tap.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static bool makingAsset;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Behaviour> waking;
		static string pendingLevel;
		static bool inFrame;
		internal static int tapFrame = -1;

		// The scene loaded last.
		public static string level { get; private set; }

		// Forgets every object, routine, scene and saved value, and turns the clock back to 0.
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			scenes.Clear();
			PlayerPrefs.values.Clear();
			pendingLevel = level = null;
			Time.time = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
		}

		public static void Scene(string name, Action build) => scenes[name] = build;

		// An asset: it never wakes, and Find, tags and physics never see it.
		public static GameObject Prefab(string name, params Type[] components)
		{
			makingAsset = true;
			try { return Add(new GameObject(name), components); }
			finally { makingAsset = false; }
		}

		// A child at its parent's origin, an asset if the parent is one.
		public static GameObject Child(GameObject parent, string name, params Type[] components)
		{
			makingAsset = parent.asset;
			try
			{
				var child = new GameObject(name);
				child.transform.Attach(parent.transform);
				return Add(child, components);
			}
			finally { makingAsset = false; }
		}

		static GameObject Add(GameObject o, Type[] components)
		{
			foreach (Type t in components)
				o.AddComponent(t);
			return o;
		}

		public static void Tap() => tapFrame = Time.frameCount + 1;

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		public static void Seconds(float seconds)
		{
			for (float end = Time.time + seconds; Time.time < end - 1e-4f;)
				Frame();
		}

		public static void Frame()
		{
			inFrame = true;
			Time.frameCount++;
			Time.time += Time.deltaTime;
			var live = objects.SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.awake).ToList();
			foreach (Behaviour b in live)
			{
				if (b.started || b.Gone)
					continue;
				b.started = true;
				object result = Call(b, "Start");
				if (result is System.Collections.IEnumerator routine && b is MonoBehaviour m)
					m.StartCoroutine(routine);
			}
			foreach (Behaviour b in live)
				if (!b.Gone)
					Call(b, "Update");
			for (int i = 0; i < routines.Count; i++)
			{
				Coroutine c = routines[i];
				if (c.owner.Gone)
					c.done = true;
				else if (!c.done && c.Ready)
					c.Step();
			}
			routines.RemoveAll(c => c.done);
			foreach (Object o in doomed.ToArray())
				Kill(o);
			doomed.Clear();
			inFrame = false;
			if (pendingLevel != null)
				LoadLevel(pendingLevel);
		}

		// Loads at the end of the frame when called from inside one.
		internal static void LoadLevel(string name)
		{
			if (inFrame)
			{
				pendingLevel = name;
				return;
			}
			pendingLevel = null;
			foreach (GameObject o in objects.ToArray())
				if (!o.transform.Root.gameObject.kept)
					Kill(o);
			routines.RemoveAll(c => c.owner.Gone);
			waking = new List<Behaviour>();
			scenes[name]();
			List<Behaviour> built = waking;
			waking = null;
			level = name;
			foreach (Behaviour b in built)
				Wake(b);
		}

		internal static void Wake(Behaviour b)
		{
			if (waking != null)
			{
				waking.Add(b);
				return;
			}
			if (b.awake || b.Gone)
				return;
			b.awake = true;
			Call(b, "Awake");
		}

		internal static void Kill(Object obj)
		{
			if (obj is GameObject g)
			{
				if (g.destroyed)
					return;
				g.destroyed = true;
				objects.Remove(g);
				foreach (Transform child in g.transform.children.ToArray())
					Kill(child.gameObject);
				g.transform.Attach(null);
			}
			else if (obj is Component c)
			{
				c.removed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static object Call(Behaviour b, string methodName)
		{
			try
			{
				return Method(b.GetType(), methodName, 0)?.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// A method of any access, declared on the type or a base, by name and parameter count.
		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = found;
		}
	}

	public static class Time
	{
		// A fixed step, so runs repeat.
		public const float step = 0.02f;
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
		public static float deltaTime => step * timeScale;
	}

	public enum SystemLanguage { English, Spanish, Japanese, Hungarian }

	public static class Application
	{
		// From the system's UI language (LANG), read at each call.
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "es": return SystemLanguage.Spanish;
					case "ja": return SystemLanguage.Japanese;
					case "hu": return SystemLanguage.Hungarian;
					default: return SystemLanguage.English;
				}
			}
		}

		public static void LoadLevel(string name) => Host.LoadLevel(name);
	}

	public static class Input
	{
		// True in the frame after Host.Tap.
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.tapFrame == Time.frameCount;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
	}
}
