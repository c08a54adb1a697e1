using UnityEngine;

public class MsgScript : MonoBehaviour
{
    public static MsgScript instance;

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

    public void hideMsg()
    {
        anim.SetTrigger("MsgHide");
    }
}
