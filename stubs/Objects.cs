// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour), Instantiate with Unity's copy rules, Destroy and coroutines. Host.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		internal virtual bool Gone => destroyed;

		// Unity's ==: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.Gone, bNull = b is null || b.Gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other is null && Gone;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be passed here and in the overload below. A component throws
			// at the cast, whereas Unity clones the component's whole object and returns the
			// copied component.
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// Copies the whole hierarchy; the copy is live and wakes before this returns.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			GameObject copy = Copy((GameObject)original, null, map, pairs);
			foreach (var (from, to) in pairs)
				CopyFields(from, to, map);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var (_, to) in pairs)
				if (to is Behaviour b)
					Host.Wake(b);
			return copy;
		}

		static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var to = new GameObject(from.name) { tag = from.tag, layer = from.layer };
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.Attach(parent);
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components)
			{
				if (c is Transform)
					continue;
				var made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.gameObject = to;
				to.components.Add(made);
				map[c] = made;
				pairs.Add((c, made));
			}
			foreach (Transform child in from.transform.children)
				Copy(child.gameObject, to.transform, map, pairs);
			return to;
		}

		/// <summary>
		/// Every instance field is copied, private and unserialized ones included, whereas Unity
		/// copies only serialized fields and leaves the rest of the copy at their defaults.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		// Arrays and serializable classes are copied; references into the copied hierarchy point
		// at the copies; anything else is shared.
		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value != null && !(value is string) && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (!(obj is null))
				Host.doomed.Add(obj);
		}

		public static void DestroyImmediate(Object obj) => Host.Kill(obj);

		/// <summary>
		/// Only a GameObject is accepted here, whereas Unity also takes a component and keeps that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool asset, kept;

		public GameObject(string name)
		{
			this.name = name;
			asset = Host.makingAsset;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (!asset)
				Host.objects.Add(this);
		}

		public Animation animation => GetComponent<Animation>();

		// Awake runs at once on a live object, after the builder in a scene, never on an asset.
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b && !asset)
				Host.Wake(b);
			return c;
		}

		public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c));
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && !o.Gone);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(o => o.tag == tag && !o.Gone).ToArray();

		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Host.Method(c.GetType(), methodName, 1);
				if (m == null)
					continue;
				received = true;
				m.Invoke(c, new[] { value });
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine($"SendMessage {methodName} has no receiver on {name}");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool removed;
		internal override bool Gone => removed || gameObject.Gone;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Animation animation => gameObject.animation;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		internal bool awake, started;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	// A running routine. Any yielded value but these waits a frame: WaitForSeconds waits game
	// time, a Coroutine waits for that routine to end.
	public sealed class Coroutine : YieldInstruction
	{
		readonly IEnumerator routine;
		internal readonly MonoBehaviour owner;
		internal bool done;
		int resumeFrame;
		float resumeTime;
		Coroutine waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal bool Ready => Time.frameCount >= resumeFrame && Time.time >= resumeTime - 1e-4f && (waitFor == null || waitFor.done);

		internal void Step()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				done = true;
			}
			if (done)
				return;
			resumeFrame = Time.frameCount + 1;
			resumeTime = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			waitFor = routine.Current as Coroutine;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs the routine at once up to its first yield.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(this, routine);
			Host.routines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Method(GetType(), methodName, 0).Invoke(this, null));
	}
}
