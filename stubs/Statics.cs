// A plain stand-in of the Unity engine, not the engine: input, time, saves, levels, screen and GUI.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	// The host sets the keys and touches of the next frame.
	public static class Input {
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static List<Touch> touches = new List<Touch> ();
		public static int touchCount { get { return touches.Count; } }

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}

		public static Touch GetTouch (int index) {
			return touches [index];
		}
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began }

	public enum KeyCode { B, G, K, L, M, N, Q, S }

	public static class Time {
		public static float time, deltaTime, realtimeSinceStartup, timeScale = 1;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	// Kept as key=value lines in a text file in the working directory.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = File.Exists (file) ? File.ReadAllLines (file).Where (l => l.Contains ('=')).ToDictionary (l => l.Split ('=') [0], l => l.Substring (l.IndexOf ('=') + 1)) : new Dictionary<string, string> ();

		public static string GetString (string key) {
			string value;
			return prefs.TryGetValue (key, out value) ? value : "";
		}

		public static int GetInt (string key) {
			int value;
			int.TryParse (GetString (key), out value);
			return value;
		}

		public static float GetFloat (string key) {
			float value;
			float.TryParse (GetString (key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static void SetString (string key, string value) {
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void SetInt (string key, int value) {
			SetString (key, "" + value);
		}

		public static void SetFloat (string key, float value) {
			SetString (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static void DeleteAll () {
			prefs.Clear ();
			File.Delete (file);
		}
	}

	// A load takes effect at the end of the frame.
	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel (int index) {
			Engine.loading = Engine.Levels [index];
		}

		public static AsyncOperation LoadLevelAsync (string name) {
			Engine.loading = name;
			return new AsyncOperation ();
		}
	}

	public class AsyncOperation {
	}

	public static class Physics {
		// The colliders of active objects whose spheres meet this one.
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return Engine.Colliders ().Where (c => Vector3.Distance (position, c.transform.position) <= radius + c.radius).ToArray ();
		}
	}

	public static class Handheld {
		public static void PlayFullScreenMovie (string path, Color background, FullScreenMovieControlMode control, FullScreenMovieScalingMode scaling) {
			Engine.Say ("movie " + path + " played");
		}
	}

	public enum FullScreenMovieControlMode { Hidden }

	public enum FullScreenMovieScalingMode { AspectFit }

	public static class Screen {
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	// Draws into Engine.drawn. GUI rects are measured from the top left, touches from the bottom left.
	public static class GUI {
		// Where the open scroll view puts its content.
		static Vector2 scrolled;

		public static void Label (Rect position, string text) {
			Engine.drawn.Add ((new Rect (position.x + scrolled.x, position.y + scrolled.y, position.width, position.height), text));
		}

		public static void Box (Rect position, string text) {
			Label (position, text);
		}

		// True when a touch begins inside it in this frame.
		public static bool Button (Rect position, string text) {
			Label (position, text);
			Rect drawn = Engine.drawn [Engine.drawn.Count - 1].rect;
			return Input.touches.Any (t => t.phase == TouchPhase.Began && drawn.Contains (new Vector2 (t.position.x, Screen.height - t.position.y)));
		}

		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect) {
			scrolled = new Vector2 (position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView () {
			scrolled = Vector2.zero;
		}
	}
}
