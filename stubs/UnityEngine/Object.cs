// Stand-in for Unity's engine (UnityEngine): objects, components and GameObjects, with only the
// members that the game's scripts call. Unity itself is not here; see Host.cs for the player loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			return Alive (a) ? ReferenceEquals (a, b) : !Alive (b);
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
		static bool Alive (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			Component component = original as Component;
			GameObject source = component == null ? original as GameObject : component.gameObject;
			GameObject copy = source.Clone (null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return component == null ? copy as T : copy.components [source.components.IndexOf (component)] as T;
		}

		/// <summary>
		/// With no delay, the object is destroyed at once and compares equal to null right away;
		/// Unity delays the actual destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj, float delay = 0f) {
			if (delay > 0f) Host.Later (obj, delay);
			else if (Alive (obj)) obj.Kill ();
		}
		internal virtual void Kill () {
			destroyed = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
		public void SendMessage (string methodName, SendMessageOptions options) {
			gameObject.SendMessage (methodName, null, options);
		}
		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
		internal override void Kill () {
			gameObject.components.Remove (this);
			base.Kill ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			Host.Resume (new Host.Routine { owner = this, body = routine });
		}
		public static void print (object message) {
			Host.Log (message.ToString ());
		}

		// Calls a message such as Awake, Update or OnTriggerEnter, public or not, as the engine does;
		// one that returns an IEnumerator runs as a coroutine.
		internal bool Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			IEnumerator routine = m.Invoke (this, m.GetParameters ().Length == 0 ? null : new [] { value }) as IEnumerator;
			if (routine != null) StartCoroutine (routine);
			return true;
		}
		internal override void Kill () {
			base.Kill ();
			if (awoken) Call ("OnDestroy");
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Host.scene.Add (this);
		}

		/// <summary>
		/// Only Awake is sent on activation. Unity also calls OnEnable and OnDisable, which this
		/// stub never sends.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
			if (activeInHierarchy) Wake ();
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public T GetComponentInChildren<T> () {
			if (!activeInHierarchy) return default (T);
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			if (activeInHierarchy) Wake ();
			return component;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				received |= behaviour.Call (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Host.Log ("SendMessage " + methodName + " has no receiver on " + name);
		}

		// Awake runs once, when a component's object is first active in the hierarchy.
		void Wake () {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				if (behaviour.awoken) continue;
				behaviour.awoken = true;
				behaviour.Call ("Awake");
			}
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.active) child.gameObject.Wake ();
		}

		internal GameObject Clone (Transform parent) {
			GameObject copy = new GameObject (name) { tag = tag, active = false };
			copy.transform.SetParent (parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Skip (1)) {
				// Copy is shallow, so a clone's references into the original hierarchy still point
				// at the original objects; Unity's Instantiate remaps them to the copies.
				Component clone = component.Copy ();
				clone.gameObject = copy;
				MonoBehaviour behaviour = clone as MonoBehaviour;
				if (behaviour != null) behaviour.awoken = behaviour.started = false;
				copy.components.Add (clone);
			}
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Clone (copy.transform);
			copy.SetActive (active);
			return copy;
		}

		internal override void Kill () {
			foreach (Transform child in transform.children.ToList ()) child.gameObject.Kill ();
			foreach (Component component in components.ToList ()) component.Kill ();
			transform.SetParent (null);
			Host.scene.Remove (this);
			base.Kill ();
		}
	}
}
