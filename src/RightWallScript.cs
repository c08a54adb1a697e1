/*
 * At startup, stretches the wall vertically and pins it just past the right screen edge, using the
 * camera's half-width in world units taken from the two bottom screen corners.
 */
using UnityEngine;

public class RightWallScript : MonoBehaviour
{

    Vector2 screenSize;

    // Use this for initialization
    void Start()
    {

        gameObject.transform.localScale = new Vector3(1, 17, 1);

        Vector2 screenBottomLeft = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 screenBottomRight = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,0));
         
        screenSize.x = (screenBottomLeft-screenBottomRight).magnitude;
        screenSize.x *= 0.5f;

      

        // With a half-width of 3 and camera x 0, the centre lands at 3 - 0.07 + 0.5 = 3.43.
        gameObject.transform.position = new Vector3(Camera.main.transform.position.x + screenSize.x - 0.07f +0.5f, Camera.main.transform.position.y, this.transform.position.z);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
