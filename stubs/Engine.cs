// A plain stand-in of the Unity engine, not the engine: the loop that the host runs one frame at a
// time, and what a player would see or hear, said as a line on stdout.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float step = 0.02f;
		// The host's level order (behind loadedLevel) and the host's builder of a level's scene.
		public static List<string> Levels = new List<string> ();
		public static Action<string> Build;
		// What OnGUI drew in the last frame, for the host to show and to tap.
		public static List<(Rect rect, string text)> drawn = new List<(Rect, string)> ();

		internal static List<GameObject> objects = new List<GameObject> ();
		internal class Call { public MonoBehaviour target; public string method; public float next, rate; }
		internal static List<Call> invokes = new List<Call> ();
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)> ();
		internal static string loading;
		static HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)> ();
		static float unstepped;

		public static void Say (string line) {
			Console.WriteLine (line);
		}

		// The application starts on this level.
		public static void Start (string level) {
			Time.time = Time.realtimeSinceStartup = unstepped = 0;
			Time.timeScale = 1;
			invokes.Clear ();
			destroys.Clear ();
			Load (level);
		}

		// A prefab: an object that takes no part in the scene until instantiated.
		public static GameObject Prefab (string name) {
			GameObject o = new GameObject (name);
			objects.Remove (o);
			return o;
		}

		static void Load (string level) {
			objects.ForEach (Mark);
			objects.Clear ();
			inside.Clear ();
			loading = null;
			drawn.Clear ();
			Application.loadedLevel = Levels.IndexOf (level);
			Application.loadedLevelName = level;
			Say ("level " + level + " loaded");
			Build (level);
		}

		public static void Frame () {
			Time.realtimeSinceStartup += step;
			float delta = Time.deltaTime = step * Time.timeScale;
			Time.time += delta;
			SendAll ("Start", false);
			SendAll ("Update");
			// One physics step for each 0.02 s of scaled time.
			for (unstepped += delta; unstepped > step / 2; unstepped -= step) {
				Time.deltaTime = step;
				SendAll ("FixedUpdate");
				Triggers ();
			}
			Time.deltaTime = delta;
			SendAll ("LateUpdate");
			drawn.Clear ();
			SendAll ("OnGUI");
			foreach (Call c in invokes.ToArray ())
				if (c.target.destroyed)
					invokes.Remove (c);
				else if (Time.time + step / 2 >= c.next) {
					c.next += c.rate;
					Send (c.target, c.method, null);
				}
			foreach (var d in destroys.ToArray ())
				if (Time.time + step / 2 >= d.time) {
					destroys.Remove (d);
					Drop (d.obj);
				}
			if (loading != null)
				Load (loading);
		}

		// The message goes to the started (or, for Start, the not yet started) scripts of active objects.
		static void SendAll (string message, bool started = true) {
			foreach (MonoBehaviour b in objects.Where (o => o.active).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ())
				if (b.started == started && b.enabled && b.gameObject.active && !b.destroyed) {
					b.started = true;
					Send (b, message, null);
				}
		}

		// Messages are found by name. An exception is printed and the frame goes on.
		internal static void Send (MonoBehaviour b, string message, object arg) {
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				Say (e.InnerException.GetType ().Name + " in " + b.GetType ().Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		internal static Collider[] Colliders () {
			return objects.Where (o => o.active).SelectMany (o => o.components.OfType<Collider> ()).ToArray ();
		}

		// A collider that comes into a trigger's sphere sends OnTriggerEnter to the trigger's scripts, once per entry.
		static void Triggers () {
			Collider[] all = Colliders ();
			var now = new HashSet<(Collider, Collider)> ();
			foreach (Collider t in all.Where (c => c.isTrigger))
				foreach (Collider c in all.Where (c => c.gameObject != t.gameObject && Vector3.Distance (t.transform.position, c.transform.position) <= t.radius + c.radius)) {
					now.Add ((t, c));
					if (!inside.Contains ((t, c)))
						foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour> ().ToArray ())
							Send (b, "OnTriggerEnter", c);
				}
			inside = now;
		}

		internal static void Drop (Object o) {
			if (o.destroyed)
				return;
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g != null) {
				Mark (g);
				if (objects.Remove (g))
					Say ("destroyed " + g.name);
			} else
				((Component)o).gameObject.components.Remove ((Component)o);
		}

		static void Mark (GameObject g) {
			g.destroyed = true;
			g.components.ForEach (c => c.destroyed = true);
		}
	}
}
