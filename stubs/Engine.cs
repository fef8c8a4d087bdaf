// Stand-in for the game engine (namespace UnityEngine), which can't be had here: objects and their
// components, and the loop that runs the scripts' messages frame by frame. The host (the example or
// a test) builds a scene through Engine.Load, steps it through Engine.Frame and reads GUI.drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal virtual bool alive => true;
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.alive;
		public static void Destroy(Object obj) => Destroy(obj, 0);
		/// <summary>
		/// Only a GameObject can be destroyed here: passing a component fails the cast and throws.
		/// Unity instead removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t) => Engine.doomed.Add(((GameObject)obj, Time.time + t));
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position, rotation);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool dead;
		internal override bool alive => !dead;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public bool CompareTag(string tag) => this.tag == tag;
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public Renderer renderer => GetComponent<Renderer>();

		// Outside a scene build the component wakes at once.
		public T AddComponent<T>() where T : Component, new()
		{
			var c = (T)Attach(new T());
			if (!Engine.building)
				Engine.Send(c, "Awake");
			return c;
		}

		public static GameObject Find(string name) => name.Contains('/') ? Transform.Walk(null, name.TrimStart('/'))?.gameObject : Engine.objects.FirstOrDefault(o => o.name == name);
		/// <summary>
		/// A tag that no object carries gives an empty array here. Unity instead throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;
		internal override bool alive => gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Animation animation => GetComponent<Animation>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public GUIText guiText => GetComponent<GUIText>();
		public Light light => GetComponent<Light>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Advance(c);
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		/// <summary>
		/// Writes to standard output here. In Unity, print goes to the log through Debug.Log.
		/// </summary>
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Engine.level = index;
		public static void Quit() => Engine.quit = true;
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed here. In Unity, these give the window's current size.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

		internal static void Next(IEnumerable<string> keys)
		{
			before = held;
			held = new HashSet<string>(keys);
		}

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
		public static bool GetKeyUp(string name) => !held.Contains(name) && before.Contains(name);
		/// <summary>
		/// The value jumps straight to -1, 0 or 1, and opposite keys held together cancel to 0.
		/// Unity's default Horizontal axis instead eases toward the held direction.
		/// </summary>
		public static float GetAxis(string axisName) => axisName != "Horizontal" ? 0 : (GetKey("right") || GetKey("d") ? 1 : 0) - (GetKey("left") || GetKey("a") ? 1 : 0);
	}

	// The host's side: scenes, frames, the end of objects and the copying of them.
	public static class Engine
	{
		public static Action[] scenes = new Action[0];
		public static bool quit;
		static int frameCount;
		public const float step = 1 / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(GameObject target, float at)> doomed = new List<(GameObject, float)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		internal static int? level;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// Everything of the scene before goes; every component wakes once the whole new scene stands.
		public static void Load(Action build)
		{
			objects.ForEach(o => o.dead = true);
			objects.Clear();
			doomed.Clear();
			coroutines.Clear();
			Physics.Clear();
			building = true;
			build();
			building = false;
			foreach (var c in objects.ToList().SelectMany(o => o.components.ToList()))
				Send(c, "Awake");
		}

		// Takes an object built by the host out of the scene: a template for Instantiate.
		public static GameObject Prefab(GameObject template)
		{
			objects.Remove(template);
			foreach (var child in template.transform.children)
				Prefab(child.gameObject);
			return template;
		}

		public static void Frame(IEnumerable<string> keys, string click = null)
		{
			frameCount++;
			Input.Next(keys);
			GUI.clicked = click;
			// Every frame is one fixed step of 1/60 second scaled by timeScale, and physics steps
			// once per frame. In Unity, deltaTime follows real frame time and physics runs on its
			// own fixed step.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Physics.Step();
			// Coroutines resume before Update, so what a wait ends is seen by this frame's scripts.
			foreach (var c in coroutines.ToList())
				if (!c.owner)
					coroutines.Remove(c);
				else if (c.frame < frameCount && !(Time.time < c.until))
					Advance(c);
			foreach (var b in Running())
			{
				if (!b.started)
				{
					b.started = true;
					Send(b, "Main");
					Send(b, "Start");
				}
				if (b.enabled)
					Send(b, "Update");
			}
			foreach (var b in Running())
				Send(b, "LateUpdate");
			GUI.drawn.Clear();
			foreach (var b in Running())
				Send(b, "OnGUI");
			foreach (var (target, at) in doomed.ToList())
				if (at <= Time.time)
					Kill(target);
			doomed.RemoveAll(d => d.at <= Time.time);
			if (level is int i)
			{
				level = null;
				Load(scenes[i]);
			}
		}

		static IEnumerable<MonoBehaviour> Running() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(b => b.enabled && b);

		/// <summary>
		/// Destroyed objects get no OnDestroy message here, unlike in Unity.
		/// </summary>
		static void Kill(GameObject o)
		{
			o.dead = true;
			objects.Remove(o);
			o.transform.parent = null;
			foreach (var child in o.transform.children.ToList())
				Kill(child.gameObject);
		}

		// A message is found by name, public or not; one that returns IEnumerator runs as a coroutine.
		internal static void Send(Component c, string message, params object[] args)
		{
			if (!(c is MonoBehaviour b))
				return;
			if (!messages.TryGetValue((b.GetType(), message), out var method))
				messages[(b.GetType(), message)] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				b.StartCoroutine(routine);
		}

		// Runs a coroutine to its next yield: WaitForSeconds waits in game time, anything else a frame.
		internal static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				coroutines.Remove(c);
				return;
			}
			c.until = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : float.NaN;
			c.frame = frameCount;
		}

		// Copies the whole hierarchy with every component and field; references inside it point at the copy.
		internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var root = Clone(original as GameObject ?? ((Component)original).gameObject, map);
			foreach (var (from, to) in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
				for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(from);
						field.SetValue(to, value is Object o && map.TryGetValue(o, out var copy) ? copy : value is Material m ? m.Copy() : value);
					}
			root.transform.localPosition = position;
			root.transform.localRotation = rotation;
			foreach (var c in map.Values.OfType<MonoBehaviour>().ToList())
				Send(c, "Awake");
			return map[original];
		}

		static GameObject Clone(GameObject from, Dictionary<Object, Object> map)
		{
			var to = new GameObject(from.name) { tag = from.tag, layer = from.layer };
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			foreach (var c in from.components.Skip(1))
				map[c] = to.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (var child in from.transform.children)
				Clone(child.gameObject, map).transform.parent = to.transform;
			return to;
		}
	}
}
