// Stand-in for the Unity engine (UnityEngine): Input, Screen, Application, PlayerPrefs, Debug, Handheld, audio. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's input, screen, application, preference, log, vibration and audio calls for
	/// a host that steps frames, and writes most device effects to the console as text lines.
	/// </summary>
	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static Vector3 nextPos;
		static bool nextPressed, pressed, wasPressed;
		static List<KeyCode> taps = new List<KeyCode>(), down = new List<KeyCode>(), up = new List<KeyCode>();
		public static Vector3 mousePosition { get; private set; }

		// Host side: what the finger does from the next Step on.
		public static void SetPointer(Vector3 position, bool pressed) { nextPos = position; nextPressed = pressed; }
		// Host side: the key goes down in the next Step and up in the Step after.
		public static void TapKey(KeyCode key) => taps.Add(key);

		internal static void BeginFrame()
		{
			wasPressed = pressed;
			pressed = nextPressed;
			mousePosition = nextPos;
			up = down;
			down = taps;
			taps = new List<KeyCode>();
		}
		internal static void Clear()
		{
			nextPos = mousePosition = Vector3.zero;
			nextPressed = pressed = wasPressed = false;
			taps.Clear(); down.Clear(); up.Clear();
		}

		public static bool GetMouseButton(int button) => button == 0 && pressed;
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed && !wasPressed;
		public static bool GetMouseButtonUp(int button) => button == 0 && !pressed && wasPressed;
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
	}

	public enum ScreenOrientation { Portrait }

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		public static float dpi { get; set; } = 320;
		public static ScreenOrientation orientation { get; } = ScreenOrientation.Portrait;
		/// <summary>
		/// The fullscreen argument is ignored here; only the stored width and height change.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public enum RuntimePlatform { Android = 11 }

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>
		/// Fixed to Android in this stub, whatever the host runs on.
		/// </summary>
		public static RuntimePlatform platform { get; } = RuntimePlatform.Android;
		// Host side: set once Quit() has been called.
		public static bool quitRequested;
		public static void OpenURL(string url) => Console.Out.WriteLine("Application.OpenURL: " + url);
		public static void Quit()
		{
			Console.Out.WriteLine("Application.Quit");
			PlayerPrefs.Save();
			quitRequested = true;
		}
	}

	// Kept in one text file, a line per key: kind (i), tab, escaped key, tab, escaped value.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs persist to a local text file and only int values exist here, unlike Unity, which
		/// also stores floats and strings.
		/// </summary>
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> data;
		public static string path { get => file; set { file = value; data = null; } }

		static Dictionary<string, int> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, int>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Unescape(p[1]), v = Unescape(p[2]);
						if (p[0] == "i" && int.TryParse(v, out int i)) data[key] = i;
					}
				return data;
			}
		}
		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out int i) ? i : defaultValue;
		public static void SetInt(string key, int value) => Data[key] = value;
		public static void DeleteAll() => Data.Clear();
		public static void Save()
		{
			var b = new StringBuilder();
			foreach (var kv in Data)
				b.Append("i\t").Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.ToString())).Append('\n');
			File.WriteAllText(file, b.ToString());
		}
	}

	public static class Debug
	{
		static string Text(object m) => m == null ? "Null" : m.ToString();
		public static void Log(object message) => Console.Out.WriteLine(Text(message));
		public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + Text(message));
		public static void LogError(object message) => Console.Out.WriteLine("Error: " + Text(message));
	}

	public static class Handheld
	{
		/// <summary>
		/// Only prints a line here; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() => Console.Out.WriteLine("Handheld.Vibrate");
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		static string Name(AudioClip c) => c != null ? c.name : "null";
		public void Play()
		{
			isPlaying = true;
			Console.Out.WriteLine("AudioSource.Play: " + Name(clip));
		}
		public void Stop()
		{
			if (!isPlaying) return;
			isPlaying = false;
			Console.Out.WriteLine("AudioSource.Stop: " + Name(clip));
		}
		public void PlayOneShot(AudioClip c) => Console.Out.WriteLine("AudioSource.PlayOneShot: " + Name(c));
		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			base.CopyFrom(src, remap);
			var a = (AudioSource)src;
			clip = a.clip; loop = a.loop;
		}
	}
}
