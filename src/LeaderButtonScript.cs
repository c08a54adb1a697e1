using UnityEngine;

public class LeaderButtonScript : MonoBehaviour
{
    public static LeaderButtonScript instance;
    Animator anim;

    // Use this for initialization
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
        anim.SetTrigger("LeaderOn");
    }
}
