/*
 * Backs the start menu. It shows the stored high score, loads the level scene, and toggles a music
 * flag kept in PlayerPrefs, swapping the button sprite to match. It also hands off to the
 * leaderboard, an Android share sheet and the store page.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityEngine;

public class StartGameController : MonoBehaviour
{
    public static StartGameController Instance { get; set; }
    public Sprite[] musicImage;

    public Button musicBtn;
    public Text highScore;

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 when no high score has been saved yet.
        highScore.text = PlayerPrefs.GetInt(Constants.HIGHSCORE).ToString();


        // Music is switched back on every time this menu starts, so an earlier toggle to off does
        // not carry over.
        PlayerPrefs.SetInt("music", 1);

    }


    /// <summary>
    /// Returns Instance, or searches the scene when it is null; that search can itself return null.
    /// </summary>
    public static StartGameController getInstance()
    {
        if (Instance == null)
        {
            return GameObject.FindObjectOfType<StartGameController>();
        }

        return Instance;
    }

    public void gameStart()
    {
        SceneManager.LoadScene("lvl");
    }


    /// <summary>
    /// Flips the flag; any stored value other than 0 becomes 0.
    /// </summary>
    public void MusicHandle()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
        }


        // Sprite 0 means music on and sprite 1 means off, so musicImage needs at least two
        // entries.
        if (PlayerPrefs.GetInt("music") == 1)
        {

            musicBtn.GetComponent<Image>().sprite = musicImage[0];
            
        }
        else
        {
            musicBtn.GetComponent<Image>().sprite = musicImage[1];


        }



    }

    public void LeaderBoardHandle()
    {

        PlayServiceHandler.getInstance().showLeaderBoardUI();


    }

    public void shareApp()
    {

        // Builds a plain-text ACTION_SEND intent with a subject and store link, then starts it
        // from Unity's current activity through the Android Java bridge.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "CurveLine Game");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),
            "https://play.google.com/store/apps/details?id=" + Constants.MYAPPPACKAGE);

        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("startActivity", intentObject);



    }

    public void rateApp()
    {

        Application.OpenURL("market://details?id=" + Constants.MYAPPPACKAGE);


    }


}
