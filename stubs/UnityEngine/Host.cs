// Stand-in for Unity's player loop; Unity has no such class. Each frame: Start for components new to
// the frame, FixedUpdate, each Rigidbody moved by its velocity, Update, the coroutines whose wait is
// over, delayed destroys, LateUpdate; only enabled components of active objects take part. Time
// advances by a fixed step times Time.timeScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Host {
		public const float step = 0.02f;
		internal static List<GameObject> scene = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		internal static double now;
		static int frameCount;
		// What the stand-ins of devices and services were asked, and what the scripts printed.
		public static List<string> log = new List<string> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double time;
		}

		public static void Log (string line) {
			log.Add (line);
			Console.WriteLine (line);
		}

		// A fresh run: no objects, time at zero, nothing saved.
		public static void Reset () {
			Clear ();
			now = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll ();
			Input.axes.Clear ();
			log.Clear ();
		}

		internal static void Clear () {
			foreach (GameObject g in scene.ToList ()) Object.Destroy (g);
			routines.Clear ();
			doomed.Clear ();
		}

		public static void Frame (int count = 1) {
			for (int i = 0; i < count; i++) {
				frameCount++;
				Time.deltaTime = step * Time.timeScale;
				now += Time.deltaTime;
				foreach (MonoBehaviour b in Live (false)) {
					b.started = true;
					b.Call ("Start");
				}
				Send ("FixedUpdate");
				foreach (GameObject g in scene.Where (g => g.activeInHierarchy).ToList ())
					foreach (Rigidbody body in g.components.OfType<Rigidbody> ())
						g.transform.position = g.transform.position + body.velocity * Time.deltaTime;
				Send ("Update");
				foreach (Routine r in routines.ToList ()) {
					if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove (r);
					else if (frameCount >= r.frame && now >= r.time) Resume (r);
				}
				foreach (KeyValuePair<Object, double> d in doomed.Where (d => now >= d.Value).ToList ()) {
					doomed.Remove (d);
					Object.Destroy (d.Key);
				}
				Send ("LateUpdate");
			}
		}

		static List<MonoBehaviour> Live (bool started) {
			return scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ())
				.Where (b => b.enabled && b.started == started).ToList ();
		}
		static void Send (string message) {
			foreach (MonoBehaviour b in Live (true))
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) b.Call (message);
		}

		// Runs a coroutine to its next yield; it waits for the next frame, or for its WaitForSeconds.
		internal static void Resume (Routine r) {
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frameCount + 1;
			r.time = wait == null ? 0 : now + wait.seconds;
			if (!routines.Contains (r)) routines.Add (r);
		}

		internal static void Later (Object obj, float delay) {
			doomed.Add (new KeyValuePair<Object, double> (obj, now + delay));
		}
	}
}
