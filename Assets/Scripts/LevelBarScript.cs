/*
 * Displays the current and next level numbers and a progress fill bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBarScript : MonoBehaviour {

	public static LevelBarScript instance;
	// Set by ScoreManager.Awake, which may run before this bar's Awake.
	public static float SetHitsToCompleteLevel;
	public Text currentLevelText, nextLevelText;
	public Image fillBar;

	/// <summary>
	/// These static setters write through instance, so this bar's Awake must have run first.
	/// </summary>
	public static int SetCurrentLevel {
		set { instance.currentLevelText.text = value.ToString (); }
	}
	public static int SetNextLevel {
		set { instance.nextLevelText.text = value.ToString (); }
	}

	void Awake () {
		instance = this;
	}

	public void sliderUpdate (int distance) {
		// Float division gives the fill fraction: a distance of 5 with a target of 20 fills 0.25.
		fillBar.fillAmount = distance / SetHitsToCompleteLevel;
	}
}
