// Stand-in for the iTween tweening library: Hash, and ShakeRotation, which shakes the target's rotation
// by up to "amount" degrees for "time" seconds, then puts it back as it was.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void ShakeRotation (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.StartCoroutine (tween.Shake ((Vector3)args ["amount"], args.ContainsKey ("time") ? Convert.ToSingle (args ["time"]) : 1f));
	}

	IEnumerator Shake (Vector3 amount, float time) {
		Quaternion original = transform.localRotation;
		for (float end = Time.time + time; Time.time < end; ) {
			transform.localRotation = original * Quaternion.Euler (UnityEngine.Random.Range (-amount.x, amount.x),
				UnityEngine.Random.Range (-amount.y, amount.y), UnityEngine.Random.Range (-amount.z, amount.z));
			yield return null;
		}
		transform.localRotation = original;
		Destroy (this);
	}
}
