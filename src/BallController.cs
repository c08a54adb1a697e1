/*
 * Handles the player's shot. A press above a bottom band of the screen starts a drag, and the drag
 * is inverted into an aim that a preview shows. Releasing after a long enough downward drag
 * launches this ball, then each ball in newSpawnedBalls along the same line. Every launched ball
 * lowers ballCount, and the count label hides soon after the count reaches zero. groundTouched
 * gates shooting: a launch clears it, and only moveBoxesanimation sets it again. Other scripts use
 * the static instance to queue balls, move the ball to a new resting spot and change the label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallController : MonoBehaviour
{
    private Touch touch;
    private Vector2 startPosition;
    private bool onMouseHold;
    private bool release;

    public bool isCollide;
    private Vector2 swipeDeltaValues;

    private Vector3 aimDirection;
    public Transform projectilePreview;

    /// <summary>
    /// Assigned in Start, so other scripts must not read it before this object's Start has run.
    /// </summary>
    public static BallController instance { get; set; }
    public SpriteRenderer changeImage;

    public SpriteRenderer changeImage2;

    [HideInInspector]
    public Rigidbody2D rb;

    private bool groundTouched = true;

    public int ballCount;
    public GameObject ballCountGameobject;
    public TextMesh ballText;


    public GameObject otherBall;

    public GameObject boxParticles;

    public GameObject ballCountText;

    public bool movePositionToMain;

    public bool allSpawnedBallDropped;
    Vector3 mainBallPos;
    /// <summary>
    /// Tint state for changeImage2. Blue falls first, then red rises, then green falls, and the two
    /// stop flags let each phase switch happen at most once.
    /// </summary>
    private float blueValue = 1f;
    private bool blueFalling = true;
    private bool redRising = true;
    private bool stopBlueOnce = true;
    private bool stopRedOnce = true;
    private float redValue, greenValue;

    public AudioClip boxSound;

    private int ballToBeGenerated;

    /// <summary>
    /// Captured in Start, so every spawned ball appears here even after this ball has moved
    /// somewhere else.
    /// </summary>
    private Vector2 mainBallOriginalPos;

    private float screenWidth;
    private float screenHeight;
    /// <summary>
    /// Screen-space y threshold; presses below it are ignored.
    /// </summary>
    private float inputPosition;

    public int ballCountAgain =1;

    public List<GameObject> newSpawnedBalls = new List<GameObject>();

    public List<GameObject> newAddedBallPos = new List<GameObject>();
    void Start()
    {
        instance = this;

        rb = GetComponent<Rigidbody2D>();

        ballCount = GameController.instance.totalNumberOfBallInScreen;
        // The label sits 0.23 units above the ball and shows the starting count, for example x5
        // when GameController reports five balls.
        ballCountText.transform.position = transform.position + new Vector3(0, 0.23f, 0);
        ballCountText.GetComponent<TextMesh>().text = "x" + ballCount;

        ballText = ballCountGameobject.GetComponent<TextMesh>();
        ballText.text = "x" + ballCount;
        // Starts cyan (0,1,1), which matches blueValue's starting 1, so the first press continues
        // smoothly from this tint.
        changeImage2.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
        instance = this;
        projectilePreview.parent.gameObject.SetActive(false);

        mainBallOriginalPos = gameObject.transform.position;

        isCollide = false;
        Debug.Log(isCollide);

        screenWidth = Screen.width;
        screenHeight = Screen.height;

        // On a screen 1120 pixels high the threshold is 200 pixels, so presses in about the bottom
        // sixth of the screen neither aim nor change the tint.
        inputPosition = screenHeight / 5.6f;
    }

    public void movePosition(Vector3 pos)
    {
        mainBallPos = pos;
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameController.isGamePaused)
        {
            if (movePositionToMain && allSpawnedBallDropped)
            {
                // MoveTowards lands exactly on the target in its last step, so this equality check
                // does end the move; at 9 units per second, a 3-unit gap takes about a third of a
                // second.
                if (transform.position != mainBallPos)
                {
                    transform.position = Vector3.MoveTowards(transform.position, mainBallPos, Time.deltaTime * 9);

                    // Reset on every frame of the move, so FastPlay's timer does not advance while
                    // the ball repositions.
                    FastPlay.instance.ResetTimer();
                    isCollide = false;
                }
                else
                {
                    allSpawnedBallDropped = false;
                    movePositionToMain = false;
                }
            }



            if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.y > inputPosition)
                {
                    // These checks run before the tint step, so a phase switches on the press
                    // after its value passes the limit; redValue and greenValue restart at 0 and 1
                    // for the next phase.
                    if (blueValue < 0 && stopBlueOnce)
                    {
                        blueFalling = false;
                        redValue = 0;
                        stopBlueOnce = false;

                    }
                    if (redValue > 1 && stopRedOnce)
                    {
                        redRising = false;
                        greenValue = 1;
                        stopRedOnce = false;

                    }
                    // Each press shifts one channel by 0.05, so a phase takes about twenty
                    // presses: cyan toward green, green toward yellow, then yellow toward red.
                    if (blueValue > 0 && blueFalling)
                    {
                        changeImage2.GetComponent<SpriteRenderer>().color = new Color(0, 1, blueValue, 1);
                        blueValue -= 0.05f;

                    }
                    else if (redRising)
                    {
                        changeImage2.GetComponent<SpriteRenderer>().color = new Color(redValue, 1, 0, 1);
                        redValue += 0.05f;
                    }
                    else
                    {
                        changeImage2.GetComponent<SpriteRenderer>().color = new Color(1, greenValue, 0, 1);
                        greenValue -= 0.05f;
                    }

                }


            }


            if (groundTouched)
            {
                if (Input.touchCount > 0)
                {
                    touch = Input.GetTouch(0);
                }


                if (Input.mousePosition.y > inputPosition && Input.GetMouseButtonDown(0))
                {
                    startPosition = Input.mousePosition;
                    onMouseHold = true;
                    GameController.instance.adshown = false;
                }

                // This runs before the aim block below updates swipeDeltaValues, so the release
                // decision uses the drag measured on the last held frame.
                if (onMouseHold && Input.GetMouseButtonUp(0))
                {
                    onMouseHold = false;
                    // Only a drag more than 1.5 pixels downward counts as a shot; shorter or
                    // upward drags just end the hold.
                    if (swipeDeltaValues.y > -1.5f)
                    {
                    }
                    else
                    {
                        release = true;
                    }

                }
            }


            if (onMouseHold && groundTouched)
            {
                // The drag is negated so that pulling down aims up; a drag of (-30, -80) pixels
                // gives an aim of (30, 80).
                swipeDeltaValues = (Vector2)Input.mousePosition - startPosition;
                aimDirection = swipeDeltaValues;
                aimDirection.Set(-aimDirection.x, -aimDirection.y, aimDirection.z);

                if (aimDirection != Vector3.zero)
                {

                    // Hides the preview and cancels any pending release whenever the drag is not
                    // far enough downward.
                    if (swipeDeltaValues.y > -1.5f)
                    {
                        projectilePreview.parent.gameObject.SetActive(false);
                        release = false;
                    }
                    else
                    {
                        // Pointing the preview parent's up axis along the aim turns the preview
                        // toward the shot.
                        projectilePreview.parent.up = aimDirection.normalized;
                        projectilePreview.parent.gameObject.SetActive(true);
                        projectilePreview.parent.Rotate(0, 0, aimDirection.z);
                    }

                }


            }



            if (release && groundTouched)
            {
                BottomBallScript.instance.ballNewGreen = 0;

                projectilePreview.parent.gameObject.SetActive(false);
                Vector3 mousenormalized = aimDirection.normalized;

                // Launch speed is 9 along the unit aim, plus a 0.005 upward nudge on y.
                rb.velocity = new Vector3(mousenormalized.x, mousenormalized.y + 0.005f, mousenormalized.z) * 9;

                // The follower balls get the same normalized direction, so they travel the same
                // line.
                StartCoroutine(generatedBallListVelocity(mousenormalized.x, mousenormalized.y, mousenormalized.z));

                release = false;

                // Clearing groundTouched blocks new drags until moveBoxesanimation sets it again.
                groundTouched = false;
                // The post-decrement shows the count before this ball leaves: with ballCount at 3
                // the label reads x3, and ballCount becomes 2.
                ballCountText.GetComponent<TextMesh>().text = "x" + ballCount--;

                if (ballCount == 0)
                {
                    StartCoroutine(delayBallCountTextAppearanceChance());


                }

                BottomBallScript.instance.runOnce = true;
                BottomBallScript.instance.checkBallPos = true;
            }
        }

    }

    /// <summary>
    /// Creates numberOfBalls copies at the original position. It waits 0.075 s before giving each
    /// one speed 8 along the direction, and updates the label the same way a launch does.
    /// </summary>
    private IEnumerator ballSpawn(float dirX, float dirY, float dirZ, int numberOfBalls)
    {
        int counter = 0;

        while (counter < numberOfBalls)
        {

            GameObject ball = Instantiate(otherBall, mainBallOriginalPos, Quaternion.identity);
            yield return new WaitForSeconds(0.075f);

            ball.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(dirX, dirY + 0.005f, dirZ) * 8;

            counter++;
            ballCountText.GetComponent<TextMesh>().text = "x" + ballCount--;

            if (ballCount == 0)
            {
                StartCoroutine(delayBallCountTextAppearanceChance());


            }
        }
    }


    private IEnumerator generatedBallListVelocity(float dirX, float dirY, float dirZ)
    {
        // The 0.0975 s wait lets the main ball leave before the first follower, and the followers
        // then go 0.1 s apart; five followers span about half a second.
        yield return new WaitForSeconds(0.0975f);


        // The loop yields between items, so changing newSpawnedBalls during a launch makes the
        // enumerator throw when the loop resumes.
        foreach(GameObject balls in newSpawnedBalls)
        {
            ballCountText.GetComponent<TextMesh>().text = "x" + ballCount--;

            if (ballCount == 0)
            {
                StartCoroutine(delayBallCountTextAppearanceChance());
            }

            balls.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(dirX, dirY + 0.005f, dirZ) * 9;

            yield return new WaitForSeconds(0.1f);
        }

    }

    public void generateNewBallAddInList()
    {
        GameObject createdBall = Instantiate(otherBall, mainBallOriginalPos, Quaternion.identity);
        createdBall.SetActive(false);
        newAddedBallPos.Add(createdBall);
    }

    public void moveBoxesanimation()
    {
     
        // Re-enables shooting and returns time to normal speed; other code calls this once the
        // round has settled.
        groundTouched = true;
        Time.timeScale = 1;
        FastPlay.instance.counter = 2f;
        BoxGenerator.instance.ballIsDown = true;
    }

    public void addBallCountAgain()
    {
        ballCountAgain++;
    }



    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ground")
        {
            // Stops this ball dead on the ground and counts the landing in ballCountAgain.
            rb.velocity = Vector3.zero;
            addBallCountAgain();
        }

        if (col.gameObject.tag == "Box")
        {
            isCollide = true;
            GameController.instance.playBallSound();


        }

        if (col.gameObject.tag == "Bo")
        {
            // The box's first child must hold a TextMesh whose text is an integer; int.Parse
            // throws otherwise.
            string text = col.gameObject.transform.GetChild(0).transform.GetComponent<TextMesh>().text;
            int num = int.Parse(text);

            if (num == 0)
            {
                // Destroy takes effect at the end of the frame, so the parent chain can still be
                // read after these calls.
                Destroy(col.gameObject);
                Destroy(col.gameObject.transform.parent.gameObject);
                // The grandparent still counts the parent at this point, so a count of one means
                // the parent was its last child, and the whole group is removed.
                if (col.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform
                        .childCount == 1)
                {
                    Destroy(col.gameObject.transform.parent.gameObject.transform.parent.gameObject);
                }
            }
        }
    }


    /// <summary>
    /// The delay lets the final x1 show briefly before the label hides.
    /// </summary>
    private IEnumerator delayBallCountTextAppearanceChance()
    {
        yield return new WaitForSeconds(0.1f);
        ballCountText.SetActive(false);
    }

    public void ballCountTextActive()
    {
        ballCountText.SetActive(true);
    }

   /// <summary>
   /// Sets the label text only; ballCount is left unchanged.
   /// </summary>
   public void ballCountTextChange(int num)
    {
        ballCountText.GetComponent<TextMesh>().text = "x"+num;
    }

    public void addBallGenerated()
    {
        ballToBeGenerated++;
    }
}
