// Stand-in for the game engine (UnityEngine): its objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Only a GameObject is queued, so a component passed here is ignored, unlike Unity, which
		/// removes that component from its object.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) {
			if (obj is GameObject go) Engine.destroys.Add((go, Time.time + t));
		}

		/// <summary>Copies a prefab (an inactive GameObject) with its components and children into an active one.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = Copy(original as GameObject);
			copy.transform.position = position;
			// The copy is always activated, unlike Unity, where a copy of an inactive object stays
			// inactive; a component passed as original makes Copy fail, while Unity copies its
			// whole object.
			copy.SetActive(true);
			return copy as T;
		}

		static GameObject Copy(GameObject source) {
			var go = new GameObject(source.name) { tag = source.tag, active = false };
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1)) {
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = go;
				clone.awoken = clone.started = false;
				go.components.Add(clone);
			}
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = Copy(child.gameObject);
				childCopy.transform.SetParent(go.transform);
				childCopy.transform.localPosition = child.localPosition;
				childCopy.active = child.gameObject.active;
			}
			return go;
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();

		public static void DontDestroyOnLoad(Object target) {
			if (target is GameObject go) go.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, destroyed;

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = new Transform { gameObject = this, awoken = true };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>The first activation wakes the object's behaviours (Awake, OnEnable), as the engine does.</summary>
		public void SetActive(bool value) {
			active = value;
			// Deactivating calls no OnDisable here, and activating an object again calls no
			// OnEnable, unlike Unity, which calls them on each change.
			if (activeInHierarchy) Engine.Wake(this);
		}

		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Engine.Wake(this);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() {
			T own = GetComponent<T>();
			return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine to its first yield now; the engine resumes it each frame (null) or after a WaitForSeconds.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void SetParent(Transform newParent) {
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent.children.Add(this);
			position = world;
		}

		/// <summary>
		/// relativeTo is ignored and the move is always in world axes, unlike Unity, which moves
		/// along the object's own rotated axes for Space.Self.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += translation;

		public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
	}
}
