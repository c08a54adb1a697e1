/*
 * Holds the ball total, score and high score, starts the round on the first tap, and plays ball
 * sounds. It also handles pause, scene changes, rewarded video results and Android share and rate
 * actions. The first tap, guarded by runOnceAnim, hides the intro prompts, enables box building
 * and sets BoxGenerator.ballIsDown after 0.15 s. BoxGenerator calls changeScore as rows step down,
 * and BottomBallScript calls changeBallCount for each added ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{

    public Button adBtn;

    public static GameController instance { get; set; }
    public static int highscore;
    public Text score;

    public GameObject tryTry;

    [HideInInspector]
    public int totalNumberOfBallInScreen;

    /// <summary>
    /// Static, so it outlives scene reloads; Start clears it again.
    /// </summary>
    public static bool isGamePaused = false;
    public GameObject pausedPanel;

    private AudioSource[] audioSrc;
    private AudioSource zero;
    private AudioSource one;
    private AudioSource two;

    public string placementId = Constants.REWARDEDVIDEO;
    public int counter = 1;


    public Text endScore;
    public Text bestScore;

    bool runOnceAnim = true;

    [HideInInspector]
    public int ballGenerationValue;

    public bool adshown;

    void Awake()
    {
        // Time scale carries over between scenes, so each load of this scene undoes a game-over
        // freeze here.
        Time.timeScale = 1;
        instance = this;
        totalNumberOfBallInScreen = 1;
    }

    // Use this for initialization
    void Start()

    {
        audioSrc = GetComponents<AudioSource>();
        // Needs at least three AudioSource components on this object; playBallSound rotates among
        // them.
        zero = audioSrc[0];
        one = audioSrc[1];
        two = audioSrc[2];

        score = score.GetComponent<Text>();

        highscore = PlayerPrefs.GetInt(Constants.HIGHSCORE, 0);
        counter = 1;

        // Cleared here because a static keeps its value from the previous scene.
        isGamePaused = false;
    }

    IEnumerator ballIsDownOn()
    {
        yield return new WaitForSeconds(0.15f);
        BoxGenerator.instance.ballIsDown = true;
    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetMouseButtonDown(0))
        {

            if (runOnceAnim)
            {
                TopWallScript.instance.setActiveTopWall();

                pauseAnimShow.instance.showPause();

                TextAnim.instance.textAnimPlay();

                BoxGenerator.instance.hideBoxes = true;

                StartCoroutine(ballIsDownOn());

                ArrowScript.instance.hideArrow();

                MsgScript.instance.hideMsg();

                handPointing.instance.hideHandPointing();

                runOnceAnim = false;
            }
        }
    }
    public void changeScore()
    {
        counter++;
        // counter starts at 1 and the display shows counter - 1, so the first row step shows 1.
        score.text = (counter - 1) + string.Empty;

        endScore.text = (counter - 1) + string.Empty;

        // A new best is stored locally and posted to the leaderboard; the best label then reads
        // the stored value.
        if (highscore < counter - 1)
        {
            highscore = counter - 1;
            PlayerPrefs.SetInt(Constants.HIGHSCORE, highscore);
            PlayServiceHandler.addScoreToLeaderBoard("YOUR_LEADERBOARD_ID", highscore);
        }

        bestScore.text = PlayerPrefs.GetInt(Constants.HIGHSCORE).ToString();

    }

    public void changeBallCount()
    {

        totalNumberOfBallInScreen++;

    }


    public void addBallDelayForAddBallOuter()
    {
        StartCoroutine(addBallDelay());
    }

    IEnumerator addBallDelay()
    {
        yield return new WaitForSeconds(3f);

        BallController.instance.generateNewBallAddInList();

    }


    public void AddBallGenerationValue()
    {
        ballGenerationValue = ballGenerationValue + 1;
    }


    public void playBallSound()
    {

        if (PlayerPrefs.GetInt("music", 0) == 1)
        {
            // Plays on the first idle source, allowing up to three overlapping sounds; if all
            // three are busy, the sound is dropped.
            if (zero.isPlaying == false)
            {
                zero.Play();
            }
            else if (one.isPlaying == false)
            {
                one.Play();
            }

            else if (two.isPlaying == false)
            {
                two.Play();
            }

        }

    }
    public void ReloadGame()
    {

        // Loads the level scene again; Awake there resets the time scale and the ball total.
        SceneManager.LoadScene("lvl");
    }

    public void PauseGame()
    {
        isGamePaused = true;
        Time.timeScale = 0;
        pausedPanel.SetActive(true);

    }

    public void ResumeGame()
    {
        isGamePaused = false;
        Time.timeScale = 1;
        pausedPanel.SetActive(false);
    }

    public void RestartGame()
    {
        pausedPanel.SetActive(false);
    }

    public void Home()
    {
        // Restored before loading because time scale carries over into the next scene.
        Time.timeScale = 1;
        SceneManager.LoadScene("Intro");

    }

    public void LeaderBoardHandle()
    {

        PlayServiceHandler.getInstance().showLeaderBoardUI();
    }


    public void Like()
    {

        rateApp();

    }


    public void ADClick()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, options);
    }

    private void HandleShowResult(ShowResult result)
    {
        // A finished video resumes play and disables the ad button; a skipped or failed one sends
        // the player to the intro scene.
        if (result == ShowResult.Finished)
        {
            EndTimer.instance.ContinueGame();

            adshown = true;

            adBtn.enabled = false;
            Debug.Log("Video completed - Offer a reward to the player");

        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
            Home();
        }
        else if (result == ShowResult.Failed)
        {
            Home();
            Debug.LogError("Video failed to show");
        }
    }


    public void shareApp()
    {
        // Create share intent
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        // Builds a plain-text ACTION_SEND intent with a subject and a store link to the package,
        // then starts it from Unity's current activity.
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "CurveLine Game");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=" + Constants.MYAPPPACKAGE);

        // Create chooser
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void rateApp()
    {

        Application.OpenURL("market://details?id=" + Constants.MYAPPPACKAGE);

    }


}
