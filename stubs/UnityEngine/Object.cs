// A plain stand-in for the Unity engine, not the engine: objects, components and transforms, with
// just the members that the game's scripts call. It draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		internal Object Clone () {
			return (Object)MemberwiseClone ();
		}

		/// <summary>
		/// Destruction takes effect at once in this stub, so Find misses the object straight away.
		/// Unity waits until the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject go = obj as GameObject;
			if (go == null) {
				((Component)obj).gameObject.components.Remove ((Component)obj);
			} else {
				foreach (Transform child in go.transform.children.ToArray ())
					Destroy (child.gameObject);
				foreach (Component c in go.components)
					c.destroyed = true;
				go.transform.parent = null;
				Engine.scene.Remove (go);
			}
			obj.destroyed = true;
		}

		// Copies the object with its child objects into the running scene and points the copy's
		// fields at the copied parts.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object> ();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy (map);
			foreach (Object part in map.Values)
				for (Type type = part.GetType (); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue (part) is Object value && map.ContainsKey (value))
							field.SetValue (part, map [value]);
			copy.name = source.name + "(Clone)";
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map [original];
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// This stub only sets the flag. Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ())
				Engine.Call (c, methodName, value);
		}

		internal GameObject Copy (Dictionary<Object, Object> map) {
			var copy = (GameObject)Clone ();
			map [this] = copy;
			copy.components = new List<Component> ();
			foreach (Component c in components) {
				var part = (Component)c.Clone ();
				part.started = false;
				copy.components.Add (part);
				map [c] = part;
			}
			copy.transform.children = new List<Transform> ();
			foreach (Transform child in transform.children) {
				child.gameObject.Copy (map);
				copy.transform.children.Add ((Transform)map [child]);
			}
			Engine.scene.Add (copy);
			return copy;
		}
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	// Positions add up through the parents; rotation and scale are not composed.
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		// Turns about z alone, as a 2D game does.
		public void Rotate (Vector3 eulers) {
			rotation = rotation * Quaternion.AroundZ (eulers.z);
		}
	}
}
