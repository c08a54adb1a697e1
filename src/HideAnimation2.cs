using UnityEngine;

public class HideAnimation2 : MonoBehaviour
{
    public static HideAnimation2 instance;

    Animator anim;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void hideAnimation2()
    {
        anim.SetTrigger("HideAnim2");
    }


}
