/*
 * Opens the leaderboard view and reports scores through Social, and getInstance searches the scene
 * for the component until Start has stored it.
 */
using UnityEngine;

public class PlayServiceHandler : MonoBehaviour
{
    private static PlayServiceHandler Instance { get; set; }

    public static PlayServiceHandler getInstance()
    {
        // Returns null when Instance is unset and the scene holds no such component.
        return (Instance == null) ? GameObject.FindObjectOfType<PlayServiceHandler>() : Instance;
    }

    void Start()
    {
        Instance = this;
    }

    public void showLeaderBoardUI()
    {
        Social.ShowLeaderboardUI();
    }

    public static void addScoreToLeaderBoard(string leaderboardId, long score)
    {
        Social.ReportScore(score, leaderboardId, success => { });
    }
}
