/*
 * Builds rows of boxes at the top of the play area and moves them down one step per turn. Start
 * measures the visible world height and width. On a frame with ballIsDown and hideBoxes set,
 * Update creates a seven-slot row container, puts the ball picker in one random slot and boxes in
 * others, and sets a target one row lower. While the height differs from that target, rowCount and
 * the score rise once and the row moves toward it after a delay.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using System.Collections;

public class BoxGenerator : MonoBehaviour
{

    public static BoxGenerator instance { get; set; }
    public static BoxGenerator getInstance()
    {
        if (instance == null)
            return FindObjectOfType(typeof(BoxGenerator)) as BoxGenerator;
        else
            return instance;
    }

    public GameObject mainBox;
    public GameObject mainBox2;
    public GameObject ballpicker;

    private Vector2 screenHeight;
    private Vector2 screenWidth;
    private float slotOffset;
    private List<GameObject> boxes = new List<GameObject>();
    private float gap = 0.1f;
    private float finalHeight;

    public Transform rowContainer;
    private Vector2 desiredPosition;
    bool onceRun = true;
    private Transform rowPos;

    Vector3 startPos;
    GameObject box;
    public bool ballIsDown;

    float height;
    float width;
    public Text textCheck;
    public bool hideBoxes;
    private Transform newRow;
    /// <summary>
    /// Starts at 1 and grows by one per downward step; BallIndex uses it as box health.
    /// </summary>
    public int rowCount;
    bool callOnce = true;


    public bool addBallOnce = true;

    void Start()
    {
        instance = this;

        Vector2 screenBottomLeft = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 screenTopLeft = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height));
        Vector2 screenBottomRight = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0));
        height = (screenTopLeft - screenBottomLeft).magnitude;
        width = (screenBottomLeft - screenBottomRight).magnitude;

        rowCount = 1;
    }

    void Update()
    {


        if (ballIsDown)
        {
            callOnce = true;
            finalHeight = height / 2f;
            slotOffset = 0f;

            if (onceRun)
            {
                // Computed only on the first turn: half the screen height above the camera, less
                // half a slot (width/16) and a 0.85 margin.
                startPos.y = Camera.main.transform.position.y + finalHeight - (width / 8) / 2f - 0.85f;
                onceRun = false;
            }
            if (hideBoxes)
            {

                newRow = Instantiate(rowContainer, transform.position, Quaternion.identity);

                int ballRandom = UnityEngine.Random.Range(0, 7);

                for (int i = 0; i < 7; i++)
                {
                    BallIndex();

                    if (i == ballRandom)
                    {
                        box = Instantiate(ballpicker);
                        // Slot x is the left screen edge plus half a slot, gap and slotOffset.
                        // slotOffset grows by (width - 0.2)/7 per slot, so with width 5.6 the
                        // slots sit about 0.77 apart.
                        box.transform.position = new Vector3(transform.position.x - width / 2f + (width / 8 / 2) + gap + slotOffset,
                            startPos.y, 0);

                        float pickerSize = (width - 0.2f) / 4.5f;
                        box.transform.localScale = new Vector3(pickerSize, pickerSize, 2);

                    }
                    else
                    {
                        // Draws run 0 to 8: 0–3 create mainBox, 5 creates mainBox2, and other
                        // draws create no new object in this slot.
                        int randomBox = UnityEngine.Random.Range(0, 9);

                        if (randomBox < 4)
                        {
                            box = Instantiate(mainBox);
                            box.transform.position = new Vector3(transform.position.x - width / 2f + (width / 7.2f / 2) + gap + slotOffset,
                                startPos.y, 0);

                            float boxSize = (width - 0.2f) / 8f;
                            box.transform.localScale = new Vector3(boxSize, boxSize, 2);
                        }
                        else if (randomBox < 6 && randomBox > 4)
                        {
                            box = Instantiate(mainBox2);
                            box.transform.position = new Vector3(transform.position.x - width / 2f + (width / 7.2f / 2) + gap + slotOffset,
                                startPos.y, 0);

                            float boxSize = (width - 0.2f) / 8f;
                            box.transform.localScale = new Vector3(boxSize * 0.4f, boxSize * 0.35f, 2);


                        }

                    }


                    try
                    {
                        box.transform.SetParent(newRow.transform);
                        newRow.gameObject.SetActive(true);

                    }
                    catch (Exception e)
                    {
                        Debug.Log(e);
                    }

                    boxes.Add(box);
                    slotOffset = slotOffset + (width - 0.2f) / 7f;


                    newRow.transform.SetParent(gameObject.transform);

                    // The target is one slot step below the current height, for example 0.77 lower
                    // with width 5.6.
                    desiredPosition.y = transform.position.y - (width - 0.2f) / 7f;

                }


            }

        }
        if (transform.position.y != desiredPosition.y)
        {

            // callOnce is re-armed only while ballIsDown is set, so one step counts one row and
            // one score point however many frames the move takes.
            if (callOnce)
            {
                rowCount++;
                GameController.instance.changeScore();
                callOnce = false;
            }

            // A new delayed coroutine starts every frame until the target is reached; each one
            // moves the container by at most 2.5 times that frame's delta.
            StartCoroutine(Wait());

        }

        // Cleared every frame, so row building runs for one frame per ballIsDown signal.
        ballIsDown = false;
        gap = 0.1f;
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.3f);
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x,
          desiredPosition.y, transform.position.z), Time.deltaTime * 2.5f);
    }


    public void BallIndex()
    {
        int index = UnityEngine.Random.Range(0, 9);

        // Six of nine draws give rowCount and the rest double it, so at rowCount 3 a box shows 3
        // or 6.
        if (index < 6)
        {
            mainBox.GetComponent<BoxScript>().setHealth(rowCount);
            mainBox2.GetComponent<BoxScript>().setHealth(rowCount);
        }
        else
        {
            mainBox.GetComponent<BoxScript>().setHealth(2 * rowCount);
            mainBox2.GetComponent<BoxScript>().setHealth(2 * rowCount);
        }

    }

}
