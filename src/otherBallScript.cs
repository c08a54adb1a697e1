/*
 * Handles a secondary ball. Landing on ground stops it and counts it as returned, and once
 * BallController's counts match, the boxes start moving. A block whose child text reads 1 is
 * destroyed with its parent, and also the grandparent when that parent was its last child. After
 * movePosition sets a target and both flags are raised, Update glides the ball there at 9 units
 * per second, then clears the flags.
 */
using UnityEngine;

public class otherBallScript : MonoBehaviour
{

    

    private Rigidbody2D rb;
    public GameObject boxParticles;

    bool runOnce = true;

    Vector3 mainBallPos;
    public bool movePositionToMain;
    public bool allSpawnedBallDropped;
    public AudioClip boxSound;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {

        if (gameObject.activeInHierarchy && runOnce == true)
        {

        }


        if (movePositionToMain == true && allSpawnedBallDropped == true)
        {
          
                if (gameObject.transform.position != mainBallPos)
                {
                    // MoveTowards lands exactly on the target, so the equality check eventually
                    // passes and ends the glide.
                    gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, mainBallPos, Time.deltaTime * 9f);
                }
                else
                {
                    allSpawnedBallDropped = false;
                    movePositionToMain = false;

                }
            
        }
    
    }

    void OnCollisionEnter2D(Collision2D col)
    {

        if (col.gameObject.tag == "Ground")
        {
            BallController.instance.addBallCountAgain();
            rb.velocity = Vector2.zero;

            // Compared right after this ball's increment, so the last ball to land triggers the
            // move.
            if (BallController.instance.ballCountAgain == BallController.instance.ballCount)
            {
                BallController.instance.moveBoxesanimation();
            }

        }

        if (col.gameObject.tag == "Box" )
        {

            GameController.instance.playBallSound();

        }

        if (col.gameObject.tag == "Bo")
        {

            string boxCountText = col.gameObject.transform.GetChild(0).transform.GetComponent<TextMesh>().text;
            // int.Parse throws if the child's text is not a whole number.
            int value = int.Parse(boxCountText);
            if (value == 1)
            {
                Destroy(col.gameObject);
                Destroy(col.gameObject.transform.parent.gameObject);
                // Destroy takes effect at frame end, so childCount still counts the doomed parent;
                // 1 means it was the last child.
                if (col.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.childCount == 1)
                {
                    Destroy(col.gameObject.transform.parent.gameObject.transform.parent.gameObject);
                }


            }


        }

    }

    public void movePosition(Vector3 pos)
    {
        mainBallPos = pos;
    }
}
