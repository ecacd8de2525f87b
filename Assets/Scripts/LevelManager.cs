/*
 * Tracks which level is playing across repeated passes through the build's scenes, and reports
 * each level's start and completion to GameAnalytics. Awake builds a running level number from the
 * loaded scene index and a loop count kept in PlayerPrefs. levelComplete raises currentLevel, and
 * advanceToNextLevel, which must run after it, then loads that scene or wraps to scene 1 and
 * raises the stored loop count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class LevelManager : MonoBehaviour {

	public static LevelManager instance;
	[HideInInspector]
	public int noOfLevels;

	private int loopCount;

	public int playingLevelNum;
	private int nextLevelNum;
	private int currentLevel;
	private int nextScene;
	private int selectedLevel;

	public int CurrentLevel {
		get {
			return currentLevel;
		}
		set {
			currentLevel = value;
		}
	}
	public int NextLevel {
		get {
			return nextScene;
		}
		set {
			nextScene = value;
		}
	}
	void Awake () 
	{
		instance = this;
		noOfLevels = SceneManager.sceneCountInBuildSettings - 1; 
		 loopCount = PlayerPrefs.GetInt("loopCount", 0);
		// Levels count as build scenes minus one; with 5 scenes noOfLevels is 4, so scene 2 on
		// loop 1 gives playingLevelNum 2 + 4 * 1 = 6, and nextLevelNum 7.
		playingLevelNum = Application.loadedLevel + (noOfLevels * loopCount); 
		nextLevelNum = playingLevelNum + 1;
		print ("GA Level Start : " + playingLevelNum);
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Start, "Level-" + playingLevelNum);
	}

	void Start () {
		currentLevel = Application.loadedLevel;
		LevelBarScript.SetCurrentLevel = playingLevelNum;
		LevelBarScript.SetNextLevel = nextLevelNum;
	}

	void setUI(){
	}

	void Update () {
	}

	public void levelComplete()
	{
		print ("GA Level Complete : " + playingLevelNum);
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Complete, "Level-" + playingLevelNum);
		currentLevel++;
		// Past the last level only the stored value wraps to 1, while currentLevel stays above
		// noOfLevels so advanceToNextLevel takes its wrap branch.
		if (currentLevel <= noOfLevels)
			PlayerPrefs.SetInt ("currentLevel", currentLevel);
		else
			PlayerPrefs.SetInt ("currentLevel", 1);

	}
	public void advanceToNextLevel()
	{
		if (currentLevel <= noOfLevels) {
			 SceneManager.LoadScene (currentLevel);

		} else {
			loopCount = PlayerPrefs.GetInt ("loopCount", 0);
			loopCount += 1;
			PlayerPrefs.SetInt ("loopCount", loopCount);
			currentLevel = 1;
			PlayerPrefs.SetInt ("Newlevel", currentLevel);
			SceneManager.LoadScene (currentLevel);
		}
	}



}
