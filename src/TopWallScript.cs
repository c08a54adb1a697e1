/*
 * At startup, stretches the top wall and places it near the top screen edge using the camera's
 * half-height in world units. It exposes a static instance whose setActiveTopWall fires the wall's
 * animation trigger.
 */
using UnityEngine;

public class TopWallScript : MonoBehaviour
{
    public static TopWallScript instance;
    Vector2 screenHeight;

    Animator anim;

    // Use this for initialization
    void Start()
    {

        instance = this;
        anim = GetComponent<Animator>();

        gameObject.transform.localScale = new Vector3(1, 16, 1);

        Vector2 screenBottomLeft = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 screenTopLeft = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height));

        screenHeight.y = (screenBottomLeft - screenTopLeft).magnitude;
        screenHeight.y *= 0.5f;

        
        
        // With half-height 5 and camera y 0, the wall sits at y 4.65, one unit lower in z than
        // before.
        gameObject.transform.position = new Vector3(Camera.main.transform.position.x,
           screenHeight.y + Camera.main.transform.position.y-0.35f, this.transform.position.z-1);

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setActiveTopWall()
    {

        anim.SetTrigger("TopWallActive");


    }


}
