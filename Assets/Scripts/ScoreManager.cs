/*
 * Keeps the current run's score, reached through the static instance, and the best score saved in
 * PlayerPrefs. grantPoints rebuilds the total from the given points, accumulated bonuses and the
 * stored runningScore. finalizeScore truncates that total into finalScore and saves it if it beats
 * the best.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
    float totalScore;
    float totalBonus;
    public int finalScore;
    int bestScore;
    [HideInInspector] int airTimeBonus;
    [HideInInspector] public float distanceToComplete;
    public int runningScore;

    public static float getScore
    {
        get { return instance.totalScore; } 
    }

    public static float getBestScore
    {
        get { return instance.bestScore; }
    }

    void Awake()
    {
        instance = this;

        distanceToComplete = 3000;
        LevelBarScript.SetHitsToCompleteLevel = distanceToComplete;
        
    }

    // Use this for initialization
    void Start()
    {
        totalScore = 0;
        totalBonus = 0;
        airTimeBonus = 0;
        runningScore = PlayerPrefs.GetInt("runningScore",0);
        
        
        // With no saved key GetInt returns 0, so any positive final score becomes the best.
        bestScore = PlayerPrefs.GetInt("bestScore");
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void grantPoints(float points)
    {
        // This replaces rather than adds: points 12.7, bonus 5 and runningScore 100 give 117,
        // since the cast drops the fraction.
        totalScore = (int) points + totalBonus + runningScore;
    }

    public void grantBonus(int points)
    {
        totalBonus += points;
        UIManager.instance.showBonus(points);
    }

    public void checkIfBest()
    {
        if (finalScore > bestScore)
        {
            setBestScore(finalScore);
        }
    }

    public void setBestScore(int score)
    {
        PlayerPrefs.SetInt("bestScore", score);
        // Reads the stored value back so bestScore matches what was saved.
        bestScore = PlayerPrefs.GetInt("bestScore");
    }

    public void resetScore()
    {
        totalScore = 0;
    }

    public void finalizeScore()
    {
        finalScore = (int) totalScore;
        checkIfBest();
    }

}
