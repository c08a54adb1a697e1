using UnityEngine;

public class MainLogoHide : MonoBehaviour
{
    public static MainLogoHide instance;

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

    public void mainLogoHide()
    {
        anim.SetTrigger("mainLogoHide");
    }
}
