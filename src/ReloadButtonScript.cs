/*
 * Plays the ReloadOn animator trigger when other scripts request it through the static instance,
 * which is set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReloadButtonScript : MonoBehaviour
{

    public static ReloadButtonScript instance;
    Animator anim;

    void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void buttonOn()
    {
        anim.SetTrigger("ReloadOn");
    }
}
