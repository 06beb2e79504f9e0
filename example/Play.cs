// The example host: it does the engine's part, building the scene that the scripts look up by name
// and running frames from typed input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Play {
	static readonly string[] Buttons = { "EnergyButton", "SpeedSave", "ShitsSave", "FindSave", "BoomSave", "Map_ico", "MapFull_ico", "Store_ico" };
	static readonly string[] Counts = { "EnergyCount", "BoomCount", "HideCount", "ShitsCount" };

	public static void Main (string[] args) {
		Begin (args.Length > 0 ? args [0] : "Fly_01");
		Console.WriteLine (Command ("wait 0.02"));
		string line;
		while ((line = Console.ReadLine ()) != null)
			Console.WriteLine (Command (line));
	}

	public static void Begin (string level) {
		Engine.Levels.Clear ();
		Engine.Levels.AddRange (new [] { "Intro", "Menu" });
		foreach (string world in new [] { "Fly", "Electra", "Rombu" })
			for (int i = 1; i <= 15; i++)
				Engine.Levels.Add (world + "_" + i.ToString ("00"));
		Engine.Build = Build;
		Engine.Start (level);
	}

	static void Build (string level) {
		if (level == "Intro") {
			new GameObject ("Intro").AddComponent<Intro> ();
			return;
		}
		if (level == "Menu") {
			Engine.Say ("the Menu scene isn't part of this code: it is empty");
			return;
		}
		GameObject player = Make ("player", "Player");
		player.AddComponent<Collider> ().radius = 1;
		fly_system fly = player.AddComponent<fly_system> ();
		fly.Bullet = Prefab ("Bullet", "Bullet");
		fly.Bullet.AddComponent<Collider> ();
		fly.Bullet.AddComponent<Rigidbody> ();

		Boost_System boost = player.AddComponent<Boost_System> ();
		boost.Boomb_system.Audio = Sound ("Boom_sound");
		boost.Boomb_system.Radius = 30;
		boost.Boomb_system.Boom = Prefab ("Boom");
		boost.Boomb_system.Pos_Boom = Prefab ("Pos_Boom");
		boost.Boomb_system.Mask = "Base";
		boost.Hide_system.Audio = Sound ("Hide_sound");
		boost.Hide_system.Radius = 30;
		boost.Hide_system.Hide = Prefab ("Hide");
		boost.Hide_system.Mask = "Glass";
		boost.Shit_system.Audio = Sound ("Shit_sound");
		boost.Shit_system.shit = new Material { name = "Shit" };
		boost.Shit_system.shit.SetColor ("_TintColor", new Color (1, 1, 1, 1));
		boost.Speed_system.Audio = Sound ("Speed_sound");
		boost.Speed_system.Blue_object = Make ("Speed_Blue");
		boost.Speed_system.Red_object = Make ("Speed_Red");
		boost.Speed_system.Red_object.SetActive (false);
		boost.Map_system.Audio = Sound ("Map_sound");

		GameObject gui = Make ("GUI");
		gui.AddComponent<Interface> ();
		gui.AddComponent<Button_Controller> ();
		GameObject cam = Make ("Main Camera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<TherdPerson> ();
		GameObject map = Make ("MapCamera", "Untagged", 0, 50, 0);
		map.AddComponent<Camera> ().enabled = false;
		map.AddComponent<Map_Cam_Nav> ();
		for (int i = 0; i < Buttons.Length; i++)
			Make (Buttons [i]).AddComponent<GUITexture> ().pixelInset = new Rect (10 + 70 * i, 10, 60, 60);
		Make ("FireJoystick").AddComponent<GUITexture> ().pixelInset = new Rect (690, 10, 100, 100);
		foreach (string count in Counts)
			Make (count).AddComponent<GUIText> ();
		Make ("Boost", "Shit").AddComponent<AudioSource> ();
		Make ("Target", "Untagged", 500, 0, 500);
		Make ("World", "Map", 500, 300, 500);
		Make ("Marker", "Untagged", 0, 40, 0).AddComponent<Map_Cam_pos> ();

		Material hid = new Material { name = "Hid" };
		foreach (var prop in new [] { ("Enemy", "Enemy", 10, 10), ("Sphere", "Shpere_Enemy", -10, 5), ("Glass", "Glass", 0, 15), ("Base", "Base", 5, -10), ("Rock", "Untagged", 20, 0) }) {
			GameObject o = Make (prop.Item1, prop.Item2, prop.Item3, 0, prop.Item4);
			o.AddComponent<Collider> ();
			o.AddComponent<Rigidbody> ();
			o.AddComponent<Renderer> ();
			o.AddComponent<Hide_Object> ().Hid_Mat = hid;
		}
		GameObject asteroid = Make ("Asteroid", "Untagged", 60, 0, 150);
		asteroid.AddComponent<Collider> ();
		asteroid.AddComponent<Force_Object> ();

		GameObject portal = Make ("Portal", "Untagged", 0, 0, 200);
		Collider door = portal.AddComponent<Collider> ();
		door.isTrigger = true;
		door.radius = 10;
		portal.AddComponent<LoadNewLevels> ();
	}

	static GameObject Make (string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static GameObject Prefab (string name, string tag = "Untagged") {
		GameObject o = Engine.Prefab (name);
		o.tag = tag;
		return o;
	}

	static GameObject Sound (string name) {
		GameObject o = Prefab (name);
		o.AddComponent<AudioSource> ();
		o.AddComponent<AudioDelet> ().time = 2;
		return o;
	}

	// Runs one command and tells what the screen shows after it.
	public static string Command (string line) {
		string[] words = line.Trim ().Split (' ');
		string rest = line.Trim ().Substring (words [0].Length).Trim ();
		float x, y;
		KeyCode key;
		if (words [0] == "key" && Enum.TryParse (rest, out key)) {
			Input.keys.Add (key);
			Frame ();
		} else if (words [0] == "tap" && words.Length == 3 && float.TryParse (words [1], out x) && float.TryParse (words [2], out y))
			Frame (new Vector2 (x, y));
		else if (words [0] == "tap" && Point (rest) != null)
			Frame (Point (rest).Value);
		else if (words [0] == "tap2" && words.Length == 3 && Point (words [1]) != null && Point (words [2]) != null)
			Frame (Point (words [1]).Value, Point (words [2]).Value);
		else if (words [0] == "wait" && float.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out x))
			for (int i = 0; i < Math.Round (x / Engine.step); i++)
				Frame ();
		else
			return "I don't know the command \"" + line + "\"";
		return Shown ();
	}

	static void Frame (params Vector2[] touches) {
		foreach (Vector2 p in touches)
			Input.touches.Add (new Touch { phase = TouchPhase.Began, position = p });
		Engine.Frame ();
		Input.touches.Clear ();
		Input.keys.Clear ();
	}

	// The centre of a HUD button, or of an on-screen button with that text, from the bottom left.
	static Vector2? Point (string name) {
		GameObject o = GameObject.Find (name);
		if (o && o.GetComponent<GUITexture> ()) {
			Rect r = o.GetComponent<GUITexture> ().pixelInset;
			return new Vector2 (r.x + r.width / 2, r.y + r.height / 2);
		}
		foreach (var d in Engine.drawn.Where (d => d.text == name))
			return new Vector2 (d.rect.x + d.rect.width / 2, UnityEngine.Screen.height - d.rect.y - d.rect.height / 2);
		return null;
	}

	// The camera in use and where, the HUD texts and what OnGUI drew.
	public static string Shown () {
		Camera cam = InUse ();
		string shown = cam ? "camera " + cam.gameObject.name + " at " + cam.transform.position + " size " + cam.orthographicSize : "no camera";
		foreach (string count in Counts.Where (c => GameObject.Find (c)))
			shown += " | " + count + " " + GameObject.Find (count).guiText.text;
		foreach (var d in Engine.drawn)
			shown += " | " + d.text;
		return shown;
	}

	static Camera InUse () {
		foreach (string name in new [] { "Main Camera", "MapCamera" }) {
			GameObject o = GameObject.Find (name);
			if (o && o.camera.enabled)
				return o.camera;
		}
		return null;
	}
}
