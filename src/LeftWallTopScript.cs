/*
 * Places this short, wide piece just left of the screen, near the top of the view.
 */
using UnityEngine;

public class LeftWallTopScript : MonoBehaviour
{

    Vector2 screenHeight;
    Vector2 screenSize;
    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(2f, 1f, 1);

        Vector2 screenBottomLeft = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 screenTopLeft = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height));

        screenHeight.y = (screenBottomLeft - screenTopLeft).magnitude;
        screenHeight.y = screenHeight.y * 0.5f;

        Vector2 screenBottomRight = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0));

        screenSize.x = (screenBottomLeft - screenBottomRight).magnitude;
        screenSize.x = screenSize.x * 0.5f;

        // y sits 0.75 below the top edge (half height less 0.85, plus 0.1), and x is 0.5 left of
        // the left edge. The 0.85 margin matches BoxGenerator's first-row offset.
        transform.position = new Vector3(Camera.main.transform.position.x - screenSize.x - 0.5f, screenHeight.y - 0.85f + Camera.main.transform.
            position.y + 0.1f, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
