using UnityEngine;

public class ArrowScript : MonoBehaviour
{

    public static ArrowScript instance;
    Animator anim;
    // Start is called before the first frame update

 
    void Start()
    {
        instance = this;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void hideArrow()
    {
        anim.SetTrigger("ArrowHide");
    }



}
