/*
 * Runs the gameplay HUD as a singleton. Each frame it copies flight time, distance and scores from
 * PlayerController and ScoreManager into text fields, then tints the flight timer by thresholds.
 * It also spawns short-lived bonus labels and swaps to the game-over or level-complete screen,
 * stopping the camera's side movement. When a saved flag asks for it, it shows a help panel for
 * five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    public static UIManager instance;

    public GameObject canvas;

    public GameObject gameOverScreen, levelCompleteScreen, gameplayUI;

    public Text distanceCovered, bonusPrefab, finalScore, bestScore, runningScore, FlyingTimeText, scoreText;

    public GameObject help;
    int helpEnabled;
    float flyingTime;
    int distance;

    void Awake() {
        // Set in Awake so that other scripts can reach instance from their Start.
        instance = this;
    }
    void Start() {
        FlyingTimeText.color = Color.white;
        helpEnabled = PlayerPrefs.GetInt("help", 0);
        // Help shows only when the saved value is 1; the coroutine later stores 0, so it appears
        // once until something stores 1 again.
        if(helpEnabled == 1) {
            help.SetActive(true);
            StartCoroutine(deActivateHelp(5f));

        } else {
            help.SetActive(false);
        }

        SoundManager.PlayMusic("GameBGmusic");
    }

    void Update() {
        flyingTime = PlayerController.instance.flightTime;
        // Multiplying by 100 and formatting with 000 shows a flight time of 1.234 as 123.
        FlyingTimeText.text = (flyingTime * 100).ToString("000");
        distance = (int)PlayerController.instance.distanceCovered;
        distanceCovered.text = distance.ToString();

        scoreText.text = ScoreManager.getScore.ToString();
        finalScore.text = ScoreManager.instance.finalScore.ToString();
        bestScore.text = ScoreManager.getBestScore.ToString();
    }

    void LateUpdate() {
        // Later checks override earlier ones, so 7 ends as the custom colour rather than yellow,
        // and exactly 3 matches none and keeps the previous colour.
        if(flyingTime < 3f) {
            FlyingTimeText.color = Color.white;
        }
        if(flyingTime > 3f) {
            FlyingTimeText.color = Color.yellow;
        }
        if(flyingTime > 6f) {
            FlyingTimeText.color = new Color32(255, 100, 0, 255);
        }
        if(flyingTime > 9f) {
            FlyingTimeText.color = Color.red;
        }
    }

    public void showBonus(int points) {
        Text bonus = Instantiate(bonusPrefab, Vector3.zero, Quaternion.identity);
        bonus.text = "+" + points.ToString();
        bonus.gameObject.transform.SetParent(canvas.transform);
        StartCoroutine(destroyBonusText(bonus.gameObject));
    }

    IEnumerator destroyBonusText(GameObject text) {
        yield return new WaitForSeconds(1f);
        Destroy(text);
        PlayerController.instance.pointsGiven = false;
    }

    public void GameOverUI() {
        gameplayUI.SetActive(false);
        gameOverScreen.SetActive(true);
        StopCameraMovement();

        JCBridge.LaunchAdInterstitial();
    }
    void StopCameraMovement() {
        // Only a camera carrying movePlatform has side movement to stop.
        if(Camera.main.GetComponent<movePlatform>() != null) {
            Camera.main.GetComponent<movePlatform>().moveSideways = false;
            Camera.main.GetComponent<movePlatform>().shifted = false;
        }
    }

    public void LevelCompleteUI() {
        gameplayUI.SetActive(false);
        levelCompleteScreen.SetActive(true);
        runningScore.text = ScoreManager.instance.finalScore.ToString();
        StopCameraMovement();
    }

    IEnumerator deActivateHelp(float delay) {
        yield return new WaitForSeconds(delay);
        help.SetActive(false);
        PlayerPrefs.SetInt("help", 0);
    }


}
