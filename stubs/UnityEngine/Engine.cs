// Stand-in for Unity's engine services: time, input, saved preferences, scenes, physics bodies,
// renderers, cameras and audio, with only the members that the game's scripts call. Physics moves a
// body by its velocity and detects nothing: the host part sends collisions and triggers by name.
// The audio device only logs what it is asked to play.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
	}

	public static class Input {
		// Set by the host part, as a player's mouse or stick would.
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0f;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
	}

	public enum ForceMode { Acceleration, VelocityChange }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1f;
		public void AddForce (Vector3 force, ForceMode mode) {
			velocity = velocity + (mode == ForceMode.Acceleration ? force * Time.deltaTime : force);
		}
	}

	public class Collider : Component { }

	public class WheelCollider : Collider {
		// Set by the host part, as the wheel's contact with the ground would.
		public bool isGrounded;
	}

	public class Collision {
		public GameObject gameObject { get; }
		public Transform transform { get { return gameObject.transform; } }
		public Collision (GameObject other) { gameObject = other; }
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class ParticleSystem : Component { }

	public class CharacterController : Collider { }

	public class Camera : Behaviour {
		public static Camera main {
			get {
				return Host.scene.Where (g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select (g => g.GetComponent<Camera> ()).FirstOrDefault (camera => camera != null);
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play () { Host.Log (name + " plays " + clip.name); }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Set by the host part: the scenes in the build, the menu first.
		public static int sceneCountInBuildSettings = 1;

		// The loaded scene's objects are destroyed; the host part then builds the new scene's.
		public static void LoadScene (int sceneBuildIndex) {
			Host.Clear ();
			Application.loadedLevel = sceneBuildIndex;
			Host.Log ("scene " + sceneBuildIndex + " loaded");
		}
	}
}
