/*
 * Stand-in for the engine's input, clock, screen, saved settings, application, log and speaker.
 * The host sets the input before each frame; PlayerPrefs keeps ints in memory and Save writes
 * them to PlayerPrefs.txt in the working folder, which the first use reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Input {
		static bool pressed, held, escape, down, up;
		public static Vector3 mousePosition;

		public static void Set(Vector3 mouse, bool button, bool escapeKey) {
			mousePosition = mouse;
			pressed = button;
			escape = escapeKey;
		}

		/// <summary>
		/// Called at the start of each frame: a press and a release count on that frame only.
		/// </summary>
		internal static void Step() {
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
		}

		public static bool GetMouseButtonDown(int button) {
			return down;
		}

		public static bool GetMouseButtonUp(int button) {
			return up;
		}

		public static bool GetMouseButton(int button) {
			return held;
		}

		public static bool GetKey(KeyCode key) {
			return escape;
		}
	}

	public static class Time {
		public static float deltaTime {
			get { return 0.02f; }
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> stored;

		static Dictionary<string, int> values {
			get {
				if (stored == null) {
					stored = new Dictionary<string, int>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							string[] pair = line.Split('=', 2);
							if (pair.Length == 2)
								stored[pair[0]] = int.Parse(pair[1]);
						}
					}
				}
				return stored;
			}
		}

		public static int GetInt(string key) {
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static void DeleteAll() {
			values.Clear();
		}

		public static void Save() {
			File.WriteAllLines(path, Lines());
		}

		/// <summary>
		/// key=value, a line a key, sorted by key.
		/// </summary>
		public static string[] Lines() {
			return values.OrderBy(pair => pair.Key, StringComparer.Ordinal).Select(pair => pair.Key + "=" + pair.Value).ToArray();
		}
	}

	public static class Application {
		public static int loadedLevel {
			get { return Engine.loadedLevel; }
		}

		/// <summary>
		/// Takes effect at the end of the frame; a name that no scene is registered under leaves
		/// the scene as it is.
		/// </summary>
		public static void LoadLevel(string name) {
			Engine.pending = name;
		}

		public static void LoadLevel(int index) {
			Engine.pending = Engine.scenes[index];
		}

		public static void Quit() {
			Engine.quit = true;
			Console.WriteLine("quit");
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class AudioSource {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Console.WriteLine("play " + clip.name);
		}
	}
}
