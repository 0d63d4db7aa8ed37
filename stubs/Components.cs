// Engine stand-in: the built-in components that src/ uses, and the Android bridge. Nothing is
// drawn or heard: sounds, animator parameters and Java calls each write a line instead.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Console.WriteLine($"play {clip.name} at volume {volume}");
	}

	// Plays the clip events that the host gives it: each calls a method by name once its time has passed.
	public class Animator : Behaviour
	{
		public List<(float time, string method, string arg)> events = new List<(float, string, string)>();
		float time;
		int next;

		public void SetBool(string name, bool value) => Console.WriteLine($"{gameObject.name} animator {name} = {value}");
		public void SetTrigger(string name) => Console.WriteLine($"{gameObject.name} animator trigger {name}");

		void Update()
		{
			time += Time.deltaTime;
			for (; next < events.Count && events[next].time <= time; next++)
				gameObject.SendMessage(events[next].method, events[next].arg);
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material own;
		public Material material => own ??= new Material();
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect => (float)Screen.width / Screen.height;
	}

	// A circle, turned and scaled with its object.
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
		public Vector3 offset;

		internal bool Touches(Collider2D other)
		{
			Vector3 d = transform.Point(offset) - other.transform.Point(other.offset);
			float reach = radius * transform.size + other.radius * other.transform.size;
			return d.x * d.x + d.y * d.y < reach * reach;
		}
	}

	// There is no Java here: a call writes a line naming the class, the method and the arguments.
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject(string className) => this.className = className;
		public void Call(string method, params object[] args) => Console.WriteLine($"{className}.{method}({string.Join(", ", args)})");
		public void Dispose() { }

		public T CallStatic<T>(string method, params object[] args)
		{
			Call(method, args);
			return (T)(object)new AndroidJavaObject(className);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}
