/*
 * Plays the like button's reveal animation; Awake sets the instance when the button is first
 * activated.
 */
using UnityEngine;

public class LikeButtonScript : MonoBehaviour
{

    public static LikeButtonScript instance;
    Animator anim;

    // Use this for initialization
    void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
    }

    public void buttonOn()
    {
        anim.SetTrigger("LikeOn");
    }
}
