// Stands in for the Unity engine: values, time, input, saved data, application, sound, animator,
// camera and immediate-mode GUI, as the scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
	}

	// Holds a rotation as its euler angles.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Each frame lasts a fixed 0.02 seconds times timeScale in this stub, unlike Unity, where
		/// deltaTime is the measured frame time.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	/// <summary>
	/// Only five keys exist in this stub, where Unity defines many more.
	/// </summary>
	public enum KeyCode { A, D, Space, Escape, F1 }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode k) => held.Contains(k);
		public static bool GetKeyDown(KeyCode k) => down.Contains(k);
		public static bool GetKeyUp(KeyCode k) => up.Contains(k);
		public static void Press(KeyCode k) { held.Add(k); down.Add(k); }
		public static void Release(KeyCode k) { held.Remove(k); up.Add(k); }
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static void InitState(int seed) => rng = new System.Random(seed);
		public static int Range(int min, int max) => rng.Next(min, max);
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	// Kept in the file that PLAYERPREFS_FILE names (default PlayerPrefs.json in the working folder).
	public static class PlayerPrefs {
		internal static Dictionary<string, string> data;
		static string File => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json";
		static Dictionary<string, string> Data => data ??= System.IO.File.Exists(File)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
		public static string GetString(string key) => Data.TryGetValue(key, out var v) ? v : "";
		public static void SetString(string key, string value) => Data[key] = value;
		public static void Save() => System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Data));
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WP8Player }

	public class AsyncOperation {
		public float progress;
		public bool isDone;
		internal int level;
	}

	public static class Application {
		/// <summary>
		/// Always Android in this stub, unlike Unity, which reports the platform that is actually
		/// running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
		public static void LoadLevel(int level) => Scene.load = level;
		public static AsyncOperation LoadLevelAsync(int level) => Scene.async = new AsyncOperation { level = level };
	}

	public class AudioClip : Object { }

	// "SFX/x" gives a clip named x when a file Resources/SFX/x.* ships beside the program.
	public static class Resources {
		public static Object Load(string path) {
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			var name = Path.GetFileName(path);
			return Directory.Exists(dir) && Directory.EnumerateFiles(dir, name + ".*").Any() ? new AudioClip { name = name } : null;
		}
	}

	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying;
		public void Play() { isPlaying = true; Console.WriteLine("music play " + gameObject.name); }
		public void Pause() { isPlaying = false; Console.WriteLine("music pause " + gameObject.name); }
		public void Stop() { isPlaying = false; Console.WriteLine("music stop " + gameObject.name); }
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + (clip ? clip.name : "none"));
	}

	// Keeps the parameters set; there are no clips.
	public class Animator : Component {
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
		internal override void Copied() => parameters = new Dictionary<string, object>(parameters);
	}

	public class Camera : Component {
		public float orthographicSize = 5, aspect = 1.6f;
		/// <summary>
		/// The first active Camera in this stub, unlike Unity, which takes the enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => FindObjectOfType(typeof(Camera)) as Camera;
	}

	// Records what OnGUI drew; a button is clicked in the frame after the start names its label.
	public static class GUILayout {
		public static List<string> drawn = new List<string>();
		public static string clicked;
		public static void Label(string text) => drawn.Add(text);
		public static bool Button(string text) {
			drawn.Add("[" + text + "]");
			return text == clicked;
		}
		/// <summary>
		/// Empty in this stub, so nothing is laid out, unlike Unity, which groups the controls into
		/// a row.
		/// </summary>
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}
}
