// A plain stand-in of the Unity engine, not the engine: objects, components and scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// False once destroyed, as the engine's objects are.
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		// Clones the object with its components into the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject o = (GameObject)original;
			GameObject copy = new GameObject (o.name + "(Clone)");
			copy.tag = o.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Say ("made " + copy.name);
			foreach (Component c in o.components.Where (c => !(c is Transform)))
				copy.Add ((Component)c.MemberwiseClone ());
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj, float t = 0) {
			Engine.destroys.Add ((obj, Time.time + t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public Camera camera { get { return GetComponent<Camera> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.active && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.active && o.tag == tag);
		}

		public void SetActive (bool value) {
			if (active != value)
				Engine.Say (name + (value ? " shown" : " hidden"));
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			return (T)Add (new T ());
		}

		// A script gets Awake when it is added to an object of the scene.
		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && Engine.objects.Contains (this))
				Engine.Send ((MonoBehaviour)c, "Awake", null);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void InvokeRepeating (string method, float delay, float rate) {
			Engine.invokes.Add (new Engine.Call { target = this, method = method, next = Time.time + delay, rate = rate });
		}

		public void CancelInvoke (string method) {
			Engine.invokes.RemoveAll (c => c.target == this && c.method == method);
		}

		public static void print (object message) {
			Engine.Say ("" + message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
	}

	public class HideInInspector : Attribute {
	}
}
