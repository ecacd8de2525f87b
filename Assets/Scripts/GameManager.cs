/*
 * Static entry point that forwards level completion and game over to the level and UI managers.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;
	public GameObject finishPoints;

	void Awake () {
		instance = this;
	}

	public void activateFinishPoints () {
		finishPoints.SetActive (true);
	}

	/// <summary>
	/// The level manager is told first, then the UI is shown.
	/// </summary>
	public void LevelComplete () {
		LevelManager.instance.levelComplete ();
		UIManager.instance.LevelCompleteUI ();
	}

	public void GameOver () {
		UIManager.instance.GameOverUI ();
	}
}
