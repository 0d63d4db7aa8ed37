// Engine stand-in: Unity's value types and static services, as far as src/, the example and the
// tests call them. Input, Screen and the frame time are set by the host; PlayerPrefs live in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.####}, {y:0.####}, {z:0.####})";
	}

	// Holds Euler angles in degrees: the stand-in turns things in 2D, about z.
	public struct Quaternion
	{
		Vector3 angles;

		public static Quaternion identity => default;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(x, y, z) };
		public Vector3 eulerAngles => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
		static float Wrap(float a) => (a % 360 + 360) % 360;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1, 0, 0);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color green => new Color(0, 1, 0);
		public static Color white => new Color(1, 1, 1);
		public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are dropped, whereas Unity's Rect keeps its position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int Range(int min, int max) => rng.Next(min, max);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum KeyCode { Space }

	// The host sets what is held; a press or release shows on the frame it changes.
	public static class Input
	{
		public static bool mouse, space;
		public static Vector3 mousePosition;
		static bool lastMouse, lastSpace;

		/// <summary>
		/// Only button 0 can report a press, whereas Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouse && !lastMouse;
		public static bool GetMouseButtonUp(int button) => button == 0 && !mouse && lastMouse;
		public static bool GetKeyDown(KeyCode key) => space && !lastSpace;
		public static bool GetKeyUp(KeyCode key) => !space && lastSpace;

		internal static void Next()
		{
			lastMouse = mouse;
			lastSpace = space;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values last only while the program runs, unlike Unity's saved prefs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// The machine name stands in for Unity's per-device identifier.
		/// </summary>
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}

	public enum LogType { Log }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		/// <summary>
		/// This is fixed at true, whereas in Unity it is true only inside the editor.
		/// </summary>
		public static bool isEditor => true;
		public static void LoadLevel(int index) => Engine.load = index;

		internal static void Log(string line)
		{
			Console.WriteLine(line);
			logMessageReceived?.Invoke(line, string.Empty, LogType.Log);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Application.Log(message + string.Empty);
	}

	// What TextArea last drew stays in text, so the host can read the screen.
	public static class GUI
	{
		public static string text;
		public static string TextArea(Rect position, string value) => text = value;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
