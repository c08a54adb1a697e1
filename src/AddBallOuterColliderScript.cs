/*
 * Works as a pickup: when an object tagged Ball enters its trigger, it queues one extra ball,
 * updates the game's ball count, spawns green effects where it stood and removes itself.
 */
using UnityEngine;

public class AddBallOuterColliderScript : MonoBehaviour
{
    public static AddBallOuterColliderScript instance;

    public GameObject greenParticles, greenBall;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Ball")
        {
            // Stores a disabled copy of the ball prefab in BallController's newAddedBallPos list;
            // this call does not launch it.
            BallController.instance.generateNewBallAddInList();
            GameController.instance.AddBallGenerationValue();
            Instantiate(greenParticles, transform.position, Quaternion.identity);
            Instantiate(greenBall, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
