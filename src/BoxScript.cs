/*
 * Holds a box's hit count, shown in its child TextMesh and reflected in its sprite colour. When
 * ball hits bring the count to zero, it destroys the box with a coloured particle burst.
 */
using UnityEngine;
public class BoxScript : MonoBehaviour
{

    public GameObject BoxMainParticles;

    public static BoxScript Instance { get; set; }
    public static BoxScript getInstance()
    {
        if (Instance == null)
            return FindObjectOfType(typeof(BoxScript)) as BoxScript;
        else
            return Instance;
    }

    Color32 myColor;
    int myHealth;
    SpriteRenderer sr;
    TextMesh boxText;

    public void setHealth(int h)
    {
        myHealth = h;
        setColor(h);

        boxText = GetComponentInChildren<TextMesh>();
        boxText.text = myHealth.ToString();
    }

    void setColor(int h)
    {

        // The colour index is capped at 156, so every health above 156 shares the last colour.
        if (h > 156)
        {
            sr.color = Constant.myColoresList[156];

        }
        else
        {
            sr.color = Constant.myColoresList[h];
        }
    }



    // Use this for initialization
    void Start()
    {
        sr = GetComponentInChildren<SpriteRenderer>();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ball")
        {

            // Health is read back from the displayed text, so a box copied from a template starts
            // with the number the template showed.
            myHealth = int.Parse(GetComponentInChildren<TextMesh>().text);
            myHealth -= 1;
            if (myHealth != 0)
            {
                setHealth(myHealth);
            }
            if (myHealth == 0)
            {
                // The particle burst takes the box's current sprite colour before the box is
                // destroyed.
                GameObject particles = Instantiate(BoxMainParticles, transform.position, Quaternion.identity);
                myColor = gameObject.GetComponent<SpriteRenderer>().color;
                particles.GetComponent<ParticleSystem>().startColor = myColor;
                Destroy(gameObject);
            }
        }
    }
}
