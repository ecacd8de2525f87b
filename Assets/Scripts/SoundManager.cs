/*
 * Plays clips by name on a music or effects source through static calls.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public AudioSource musicSource, sfxSource;
	public AudioClip[] clips;

	void Awake () {
		instance = this;
	}

	public static void PlayMusic (string clipName) {
		instance.Play (instance.musicSource, clipName);
	}

	public static void PlaySfx (string clipName) {
		instance.Play (instance.sfxSource, clipName);
	}

	/// <summary>
	/// Every clip whose name matches is assigned and started, so with duplicate names the last one
	/// plays; no match plays nothing.
	/// </summary>
	void Play (AudioSource source, string clipName) {
		foreach (AudioClip clip in clips) {
			if (clip.name == clipName) {
				source.clip = clip;
				source.Play ();
			}
		}
	}
}
