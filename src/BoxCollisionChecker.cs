/*
 * Ends the round when a box enters this trigger by showing the game-over panel and hiding active
 * box containers. The continue button appears only if a rewarded video is ready and this object
 * has not offered one before. Timed calls then reveal the like, reload and leaderboard buttons one
 * at a time, and time is frozen shortly after.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class BoxCollisionChecker : MonoBehaviour
{
    public GameObject likeBtn;
    public GameObject ReloadBtn;
    public GameObject LeaderBtn;

    private AudioSource audioSource;

    bool leaderBtnOnce = true;
    bool reloadBtnOnce = true;
    bool likeBtnOnce = true;


    public GameObject GameOverPanel;

    public GameObject continueBtn;

    /// <summary>
    /// Set once the continue offer has been made, so a second game over on this object hides the
    /// button.
    /// </summary>
    private bool onceAdLoaded;

    // Use this for initialization
    void Start()
    {
        onceAdLoaded = false;
        likeBtn.SetActive(false);
        ReloadBtn.SetActive(false);
        LeaderBtn.SetActive(false);

        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Box")
        {
            GameOverPanel.SetActive(true);

            if (Advertisement.IsReady(Constants.REWARDEDVIDEO) && !onceAdLoaded)
            {
                continueBtn.SetActive(true);
                onceAdLoaded = true;
            }
            else
            {
                continueBtn.SetActive(false);
            }

            GameObject[] boxContainers = GameObject.FindGameObjectsWithTag("boxcontainer");
            foreach (GameObject boxContainer in boxContainers)
            {
                if (boxContainer.activeInHierarchy)
                {
                    boxContainer.SetActive(false);
                }
            }


            // At time scale 1 the calls land at 0.1, 0.22 and 0.34 s, each revealing one button,
            // all before the freeze at 0.38 s. Invoke and WaitForSeconds both run on scaled time,
            // so nothing scheduled here advances once time scale is 0.
            InvokeRepeating("panelButtonShow", 0.1f, 0.12f);
            
            StartCoroutine(timeScaleOn());
        }
    }


    IEnumerator timeScaleOn()
    {
        yield return new WaitForSeconds(0.38f);
        Time.timeScale = 0;
    }
    void panelButtonShow()
    {

        if (likeBtnOnce)
        {
            likeBtn.SetActive(true);
            LikeButtonScript.instance.buttonOn();
            likeBtnOnce = false;

            // The click sound plays only when the stored "music" setting is 1.
            if (PlayerPrefs.GetInt("music", 0) == 1)
            {
                audioSource.Play();
            }
        }
        else if (reloadBtnOnce)
        {
            ReloadBtn.SetActive(true);
            ReloadButtonScript.instance.buttonOn();
            reloadBtnOnce = false;

            if (PlayerPrefs.GetInt("music", 0) == 1)
            {
                audioSource.Play();
            }
        }
        else if (leaderBtnOnce)
        {
            LeaderBtn.SetActive(true);
            LeaderButtonScript.instance.buttonOn();
            leaderBtnOnce = false;

            if (PlayerPrefs.GetInt("music", 0) == 1)
            {
                audioSource.Play();
            }


            CancelInvoke("panelButtonShow");
        }
    }

}
