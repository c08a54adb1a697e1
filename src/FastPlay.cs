/*
 * Shows a fast-forward control while BallController reports balls in play and doubles the time
 * scale on each press. When play stops it restores normal speed, unless the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;
public class FastPlay : MonoBehaviour
{
    public Image forwardImage;
    public Text speedTxt;
    Coroutine co;
    public float counter = 2f;
    public static FastPlay instance { get; set; }
    void Start()
    {

        instance = this;
        forwardImage.enabled = false;
        speedTxt.enabled = false;
        speedTxt.text = "x" + 1;
    }

    // Update is called once per frame
    void Update()
    {

        if (BallController.instance.isCollide)
        {
            forwardImage.enabled = true;
            speedTxt.enabled = true;

        }
        else
        {
            forwardImage.enabled = false;
            speedTxt.enabled = false;
            speedTxt.text = "x" + 1;

            if (!GameController.isGamePaused)
                ResetTimer();

        }
    }

    public void IncreaseGamePlay()
    {
        if (counter <= 16)
        {
            Time.timeScale = counter;
            speedTxt.text = "x" + counter.ToString();
            // The counter doubles after each use, so presses give x2, x4, x8 and x16; at 32,
            // further presses change nothing.
            counter = counter + counter;
        }


    }

    public void ResetTimer()
    {
        Time.timeScale = 1;

    }


}
