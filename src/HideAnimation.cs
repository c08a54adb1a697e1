using UnityEngine;

public class HideAnimation : MonoBehaviour
{
    public static HideAnimation instance;

    Animator anim;

    // Use this for initialization
    void Start()
    {
        instance = this;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void hideAnimation()
    {
        anim.SetTrigger("AnimHide");
    }


}
