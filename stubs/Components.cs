// A plain stand-in of the Unity engine, not the engine: the built-in components. What a player would
// see or hear is said as a line on stdout, on a change only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		bool on = true;
		public float orthographicSize = 100;

		public override bool enabled {
			get { return on; }
			set {
				if (on != value)
					Engine.Say ("camera " + gameObject.name + (value ? " on" : " off"));
				on = value;
			}
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			if (!isPlaying)
				Engine.Say ("sound " + gameObject.name + " started");
			isPlaying = true;
		}

		public void Stop () {
			if (isPlaying)
				Engine.Say ("sound " + gameObject.name + " stopped");
			isPlaying = false;
		}
	}

	public class Material : Object {
		Dictionary<string, Color> colors = new Dictionary<string, Color> ();

		public Color GetColor (string property) {
			Color c;
			colors.TryGetValue (property, out c);
			return c;
		}

		public void SetColor (string property, Color c) {
			colors [property] = c;
		}
	}

	public class Renderer : Component {
		Material[] set = new Material[0];

		public Material[] materials {
			get { return set; }
			set {
				set = (Material[])value.Clone ();
				Engine.Say ("materials of " + gameObject.name + " set to " + string.Join (", ", set.Select (m => m.name)));
			}
		}
	}

	// The radius is that of the collider's sphere.
	public class Collider : Component {
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component {
		public bool isKinematic;

		public void AddForce (float x, float y, float z) {
			Engine.Say ("force " + new Vector3 (x, y, z) + " added to " + gameObject.name);
		}

		public void AddTorque (float x, float y, float z) {
			Engine.Say ("torque " + new Vector3 (x, y, z) + " added to " + gameObject.name);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	// The texture's rect on the screen, in pixels from the bottom left.
	public class GUITexture : Behaviour {
		public Rect pixelInset;

		public bool HitTest (Vector2 screenPosition) {
			return pixelInset.Contains (screenPosition);
		}
	}
}
