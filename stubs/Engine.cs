// Engine stand-in: a plain replacement for the parts of Unity's scene and frame loop that src/, the
// example and the tests call. It keeps the scene's objects and runs their messages frame by frame;
// it draws nothing. Engine is the host's side: the start builds scenes and runs frames through it.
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

		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = Engine.Clone((GameObject)original, map);
			// Only public fields are copied, with references into the copied tree remapped.
			// Unity's Instantiate also copies serialized private fields.
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					field.SetValue(pair.Value, Engine.Map(field.GetValue(pair.Key), map));
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Only GameObjects are accepted: a component fails the cast, whereas Unity's Destroy
			// also removes a single component. Removal later calls OnDisable but never OnDestroy,
			// which Unity also calls.
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> comps = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform => (Transform)comps[0];
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal Component Add(Component c)
		{
			c.gameObject = this;
			comps.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		/// <summary>
		/// This only sets the flag, and no OnDisable or OnEnable runs, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// A method that no component has is skipped silently, whereas Unity's default SendMessage
		/// logs an error.
		/// </summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (var c in comps.ToArray())
				Engine.Call(c, method, value);
		}

		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		internal bool awake, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
				if (t.GetComponent<T>() is T c)
					return c;
			return default;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			r.Resume();
		}

		public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.body == routine);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent { get => up; set => SetParent(value); }

		public void SetParent(Transform p)
		{
			up?.children.Remove(this);
			up = p;
			p?.children.Add(this);
		}

		/// <summary>
		/// This matches a direct child's name only, whereas Unity's Find also takes a path such as
		/// "a/b".
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

		public Vector3 position
		{
			get => up == null ? localPosition : up.Point(localPosition);
			set => localPosition = up == null ? value : up.Local(value);
		}

		public Quaternion rotation
		{
			get => Quaternion.Euler(localRotation.eulerAngles.x, localRotation.eulerAngles.y, localRotation.eulerAngles.z + Z(up));
			set => localRotation = Quaternion.Euler(value.eulerAngles.x, value.eulerAngles.y, value.eulerAngles.z - Z(up));
		}

		internal float size => Math.Abs(localScale.x) * (up?.size ?? 1);
		static float Z(Transform t) => t == null ? 0 : t.rotation.eulerAngles.z;

		internal Vector3 Point(Vector3 v)
		{
			v = Turn(new Vector3(v.x * localScale.x, v.y * localScale.y, v.z * localScale.z), localRotation.eulerAngles.z) + localPosition;
			return up == null ? v : up.Point(v);
		}

		Vector3 Local(Vector3 w)
		{
			w = Turn((up == null ? w : up.Local(w)) - localPosition, -localRotation.eulerAngles.z);
			return new Vector3(w.x / localScale.x, w.y / localScale.y, w.z / localScale.z);
		}

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double r = degrees * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public static class Engine
	{
		public static Action<int> build;
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static int? load;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static float fixedTime;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;

			public void Resume()
			{
				if (!body.MoveNext())
					routines.Remove(this);
				else
					wait = (body.Current as WaitForSeconds)?.seconds ?? 0;
			}
		}

		// Takes a prefab out of the scene: it is only copied by Instantiate.
		public static GameObject Prefab(GameObject g)
		{
			foreach (var t in Tree(g.transform))
				scene.Remove(t.gameObject);
			return g;
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			// Awake and OnEnable wait for the next frame here, whereas Unity runs Awake as soon as
			// an active object is created.
			Each(c => !c.awake, c => { c.awake = true; Call(c, "Awake"); Call(c, "OnEnable"); });
			Each(c => c.awake && !c.started, c => { c.started = true; Call(c, "Start"); });
			for (fixedTime += Time.deltaTime; fixedTime >= 0.02f; fixedTime -= 0.02f)
				Send("FixedUpdate");
			Triggers();
			Send("Update");
			// A coroutine whose object is inactive pauses and resumes later, whereas Unity stops
			// it when the object is deactivated.
			foreach (var r in routines.ToArray())
				if (routines.Contains(r) && r.owner.gameObject.activeInHierarchy && (r.wait -= Time.deltaTime) <= 0)
					r.Resume();
			Send("OnGUI");
			Input.Next();
			foreach (var g in doomed.ToArray())
				Remove(g);
			doomed.Clear();
			if (load is int n)
			{
				load = null;
				foreach (var g in scene.ToArray())
					Remove(g);
				build(n);
			}
		}

		static void Send(string message) => Each(c => c.started, c => Call(c, message));

		static void Each(Func<Component, bool> when, Action<Component> act)
		{
			foreach (var g in scene.ToArray())
				if (g.activeInHierarchy)
					foreach (var c in g.comps.ToArray())
						if (when(c))
							act(c);
		}

		internal static void Call(Component c, string name, object arg = null)
		{
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
		}

		static void Triggers()
		{
			var all = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider2D>()).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].Touches(all[j]) && now.Add((all[i], all[j])) && !touching.Contains((all[i], all[j])))
					{
						// Only entry is reported: OnTriggerStay2D and OnTriggerExit2D are never
						// sent.
						all[i].gameObject.SendMessage("OnTriggerEnter2D", all[j]);
						all[j].gameObject.SendMessage("OnTriggerEnter2D", all[i]);
					}
			touching = now;
		}

		static IEnumerable<Transform> Tree(Transform t) => t.children.ToArray().SelectMany(Tree).Prepend(t);

		static void Remove(GameObject g)
		{
			g.transform.parent?.children.Remove(g.transform);
			foreach (var t in Tree(g.transform))
				if (scene.Remove(t.gameObject))
				{
					foreach (var c in t.gameObject.comps)
						Call(c, "OnDisable");
					routines.RemoveAll(r => r.owner.gameObject == t.gameObject);
				}
		}

		internal static GameObject Clone(GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.comps.Skip(1))
				map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (var child in source.transform.children)
				Clone(child.gameObject, map).transform.SetParent(copy.transform);
			return copy;
		}

		internal static object Map(object value, Dictionary<object, object> map)
		{
			if (value != null && map.TryGetValue(value, out var copy))
				return copy;
			if (!(value is Object[] list))
				return value;
			var mapped = (Object[])list.Clone();
			for (int i = 0; i < list.Length; i++)
				mapped[i] = (Object)Map(list[i], map);
			return mapped;
		}
	}
}

// Keeps the using in Sequences.cs compiling: an empty namespace would not reach the metadata.
namespace UnityEngine.SocialPlatforms { static class Unused { } }
