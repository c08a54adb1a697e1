/*
 * Drives a spawned green ball: it launches upward on start and re-arms BottomBallScript.callOnce.
 * Once it is told to move to the main ball and marked as dropped, it slides to that spot and
 * deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewBallSpawnedScript : MonoBehaviour
{
    public static NewBallSpawnedScript instance;

    Rigidbody2D rb;


    public bool movePositionToMain;
    Vector3 mainBallPos;

    public bool greenBallDropped;

    private void Awake()
    {
        instance = this;
    }


    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        rb.velocity = new Vector2(0f, 3f);

        BottomBallScript.instance.callOnce = true;

    }



    // Update is called once per frame
    void Update()
    {



        if (movePositionToMain && greenBallDropped)
        {
            // Only x is compared, so arrival is judged by horizontal position; the target is
            // offset by 0.5 in z.
            if (transform.position.x != mainBallPos.x)
            {
                transform.position = Vector3.MoveTowards(transform.position, mainBallPos + new Vector3(0, 0, 0.5f), Time.deltaTime * 8f);
            }
            else
            {
                // On arrival the ball is hidden and both flags are cleared, so it stays still
                // until both are set again.
                gameObject.SetActive(false);

                greenBallDropped = false;
                movePositionToMain = false;

            }
        }
    }

    public void movePosition(Vector3 pos)
    {
        mainBallPos = pos;
    }


    void OnCollisionEnter2D(Collision2D col)
    {


        if (col.gameObject.tag == "Ground")
        {

        }



    }

    IEnumerator callOnceCalled()
    {
        yield return new WaitForSeconds(3f);
        BottomBallScript.instance.callOnce = true;

    }

}
