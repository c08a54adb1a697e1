using UnityEngine;

public class handPointing : MonoBehaviour
{
    public static handPointing instance;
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

    public void hideHandPointing()
    {
        anim.SetTrigger("handHide");
    }

}
