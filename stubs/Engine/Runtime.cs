// Stand-in for the game engine's runtime services (UnityEngine): time, input that the host sets,
// saved preferences, logging, resources, the application and audio listener. Not the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;

		internal static void Reset()
		{
			deltaTime = 0;
			timeScale = 1;
			time = 0;
		}
	}

	public enum KeyCode { A, D, G, Q, S, W, Space, LeftShift }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static bool mouseHeld, mousePressed;
		static List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		/// <summary>
		/// Names are matched against this enum's member names with case ignored, so "leftshift"
		/// works and "left shift" throws, unlike Unity, whose key names are spaced lowercase such
		/// as "left shift".
		/// </summary>
		public static bool GetKey(string name) { return held.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

		/// <summary>
		/// Only button 0 is tracked and other buttons always read up here, unlike Unity, which
		/// reports the right and middle buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mousePressed; }

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		// The host's part: a key held down from this frame on, until released.
		public static void PressKey(KeyCode key)
		{
			if (held.Add(key))
				pressed.Add(key);
		}

		public static void ReleaseKey(KeyCode key) { held.Remove(key); }

		public static void SetMouse(bool down, Vector3 position)
		{
			mousePressed = down && !mouseHeld;
			mouseHeld = down;
			mousePosition = position;
		}

		// A finger that touches, moves or lifts this frame; a held finger stays on as Moved.
		public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
		{
			touches.RemoveAll(t => t.fingerId == fingerId);
			touches.Add(new Touch { fingerId = fingerId, position = position, phase = phase });
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			mousePressed = false;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Moved;
				touches[i] = t;
			}
		}

		internal static void Clear()
		{
			held.Clear();
			pressed.Clear();
			touches.Clear();
			mouseHeld = mousePressed = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for the process only, unlike Unity, which writes them to the
		/// device's storage.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		// The host may print the scripts' log lines; they are silent by default.
		public static bool echo;

		public static void Log(object message)
		{
			if (echo)
				Console.WriteLine(message);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// Reads Resources/<name>.* beside the build output; null when it is missing.
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder, path + ".*"))
				return new TextAsset { name = path, text = File.ReadAllText(file) };
			return null;
		}
	}

	public static class Application
	{
		public static void Quit() { Engine.QuitRequested = true; }

		public static void CancelQuit() { Engine.QuitRequested = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
