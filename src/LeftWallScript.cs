/*
 * Stretches this wall vertically and places it just past the left screen edge, at the camera's
 * height.
 */
using UnityEngine;

public class LeftWallScript : MonoBehaviour
{
    Vector2 screenSize;
    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(1, 17f, 1);

        Vector2 screenBottomLeft = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 screenBottomRight = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0));

        screenSize.x = Vector2.Distance(screenBottomLeft, screenBottomRight);
        screenSize.x = screenSize.x * 0.5f;

        // x = camera x - half width + 0.07 - 0.5; with a 5.6-unit-wide view centred at 0, that is
        // -3.23.
        transform.position = new Vector3(Camera.main.transform.position.x - screenSize.x + 0.07f - 0.5f, Camera.main.transform.position.y,
          transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
