/*
 * Tracks a turn's balls as they land on the bottom surface, and when the last one lands it gathers
 * every ball where the first one touched down. OnCollisionEnter2D counts down from
 * GameController's ball total, which it captures while runOnce is true, and records the first
 * landing point while checkBallPos is true. At zero it activates balls queued in
 * BallController.newAddedBallPos, sends the main, green and spawned balls to that point, and
 * re-arms BoxGenerator.addBallOnce. OnCollisionStay2D handles green "BallNew" objects and uses
 * callOnce, set by NewBallSpawnedScript.Start, to request one addBallGenerated call.
 */
using System.Collections.Generic;
using UnityEngine;

public class BottomBallScript : MonoBehaviour
{
    public static BottomBallScript instance;

    /// <summary>
    /// Number of balls still expected to land this turn. It is copied from the on-screen total and
    /// drops by one per landing.
    /// </summary>
    private int ballsToLand;
    public bool checkBallPos;
    private Vector3 firstBallDropPosition;

    /// <summary>
    /// While true, the next ball contact reloads ballsToLand, and the flag is cleared right after
    /// that load.
    /// </summary>
    public bool runOnce = true;

    public bool runOnce2 = true;
    public bool callOnce;
    private List<GameObject> greenBall = new List<GameObject>();
    [HideInInspector]
    public int ballNewGreen;

    [HideInInspector]
    public bool runAddingBa = true;

    private void Awake()
    {
        instance = this;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {

        if (col.gameObject.CompareTag("Ball"))
        {

            if (runOnce)
            {
                ballsToLand = GameController.instance.totalNumberOfBallInScreen;
                runOnce = false;
            }

            if (checkBallPos)
            {
                if (col.gameObject.tag == "Ball")
                {
                    firstBallDropPosition = col.gameObject.transform.position;
                   
                    checkBallPos = false;
                }
            }

            if (col.gameObject.tag == "Ball")
            {

                BallController.instance.ballCount = GameController.instance.totalNumberOfBallInScreen;
                // The label shows the count before the decrement, so with 3 balls it reads x3, x2,
                // x1 and the third landing reaches zero.
                BallController.instance.ballText.text = "x" + ballsToLand;
                ballsToLand--;

                if (ballsToLand == 0)
                {
                    BallController.instance.ballCountTextChange(GameController.instance.totalNumberOfBallInScreen);
                    runAddingBa = false;
                    BallController.instance.moveBoxesanimation();
                    // This offset places the count label up and to the left of the landing point.
                    BallController.instance.ballCountText.transform.position = firstBallDropPosition + new Vector3(-0.16f, 0.23f, 0);
                    BallController.instance.ballCountTextActive();

                    GameObject[] newBallPos = GameObject.FindGameObjectsWithTag("BallNew");

                    foreach (GameObject newBall in newBallPos)
                    {
                        newBall.gameObject.GetComponent<NewBallSpawnedScript>().movePositionToMain = true;
                        newBall.gameObject.GetComponent<NewBallSpawnedScript>().movePosition(firstBallDropPosition);
                    }

                    // Queued balls join newSpawnedBalls here, before the loop below, so they also
                    // get the move order. Each one also raises the on-screen total by one.
                    foreach (GameObject addedBall in BallController.instance.newAddedBallPos)
                    {
                        addedBall.transform.position = firstBallDropPosition;
                        addedBall.SetActive(true);
                        BallController.instance.newSpawnedBalls.Add(addedBall);

                        GameController.instance.changeBallCount();
                        BallController.instance.ballCountTextChange(GameController.instance.totalNumberOfBallInScreen);
                    }

                    BallController.instance.movePosition(firstBallDropPosition);
                    BallController.instance.movePositionToMain = true;
                    BallController.instance.allSpawnedBallDropped = true;

                    foreach (GameObject spawnedBall in BallController.instance.newSpawnedBalls)
                    {
                        spawnedBall.GetComponent<otherBallScript>().movePosition(firstBallDropPosition);
                        spawnedBall.GetComponent<otherBallScript>().movePositionToMain = true;
                        spawnedBall.GetComponent<otherBallScript>().allSpawnedBallDropped = true;
                    }

                    BoxGenerator.instance.addBallOnce = true;
                    // Clearing the queue keeps the same balls from being activated and counted
                    // again on a later turn.
                    BallController.instance.newAddedBallPos.Clear();
                }

            }
        }
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("BallNew"))
        {

            if (callOnce)
            {
                BallController.instance.addBallGenerated();
                callOnce = false;
            }
            
            
            // This runs every physics step while contact lasts, so the list gathers each touching
            // green ball and every gathered ball is flagged as dropped.
            greenBall.Add(collision.gameObject);
            for (int i = 0; i < greenBall.Count; i++)
            {
                greenBall[i].gameObject.GetComponent<NewBallSpawnedScript>().greenBallDropped = true;
            }

            foreach (GameObject spawnedBall in BallController.instance.newSpawnedBalls)
            {
                spawnedBall.GetComponent<otherBallScript>().allSpawnedBallDropped = true;
            }
        }
    }
}
