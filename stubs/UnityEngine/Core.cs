// A stand-in for the Unity engine, not the engine itself: objects, components and the scene, with
// only the members that the game's scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		// The copy keeps the original's turn: the only rotation the scripts pass is identity.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).copy(null);
			copy.transform.position = position;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) {
			Engine.destroyed.Add(obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject() : this("GameObject") {
		}

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		// Itself and all its descendants.
		public T[] GetComponentsInChildren<T>() where T : Component {
			return family().SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public static GameObject CreatePrimitive(PrimitiveType type) {
			GameObject primitive = new GameObject(type.ToString());
			primitive.AddComponent<Collider>();
			primitive.AddComponent<Renderer>();
			return primitive;
		}

		internal IEnumerable<GameObject> family() {
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.family()));
		}

		// A deep copy in the scene: children, tags and components, each pointing at the copy.
		internal GameObject copy(Transform parent) {
			GameObject copy = (GameObject)MemberwiseClone();
			copy.components = components.Select(c => c.copy(copy)).ToList();
			copy.transform.parent = parent;
			foreach (Transform child in transform.children) {
				child.gameObject.copy(copy.transform);
			}
			Engine.scene.Add(copy);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public string tag { get { return gameObject.tag; } }

		internal virtual Component copy(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	// Its Start, Update, OnGUI and collision methods are called by name, as the engine does.
	public class MonoBehaviour : Component {
		internal bool started;
	}

	// Turns only about z; a child follows its parent's position and turn.
	public class Transform : Component {
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		private float angle;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + turn(localPosition, parentTransform.worldAngle); }
			set { localPosition = parentTransform == null ? value : turn(value - parentTransform.position, -parentTransform.worldAngle); }
		}

		public Vector3 eulerAngles {
			get { return new Vector3(0f, 0f, ((worldAngle % 360f) + 360f) % 360f); }
			set { angle = value.z - (parentTransform == null ? 0f : parentTransform.worldAngle); }
		}

		private float worldAngle {
			get { return angle + (parentTransform == null ? 0f : parentTransform.worldAngle); }
		}

		internal static Vector3 turn(Vector3 v, float degrees) {
			float c = (float)Math.Cos(degrees * Math.PI / 180), s = (float)Math.Sin(degrees * Math.PI / 180);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		internal override Component copy(GameObject owner) {
			Transform copy = (Transform)base.copy(owner);
			copy.parentTransform = null;
			copy.children = new List<Transform>();
			return copy;
		}
	}

	public class ScriptableObject : Object {
		public static ScriptableObject CreateInstance(Type type) {
			return (ScriptableObject)Activator.CreateInstance(type);
		}
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// What the start supplies; an asset is not itself in the scene.
		public static void Add(string path, Object asset) {
			assets[path] = asset;
			if (asset is GameObject) {
				foreach (GameObject g in ((GameObject)asset).family()) {
					Engine.scene.Remove(g);
				}
			}
		}

		// Missing art comes back as a blank placeholder.
		public static Object Load(string path, Type type) {
			Object asset;
			if (!assets.TryGetValue(path, out asset) && (type == typeof(Material) || type == typeof(Font))) {
				asset = (Object)Activator.CreateInstance(type);
				assets[path] = asset;
			}
			return asset;
		}
	}
}
