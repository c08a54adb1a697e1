using UnityEngine;

public class TextAnim : MonoBehaviour {

    public static TextAnim instance;

    Animator anim;	

	// Use this for initialization
	void Start () {

        instance = this;

        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    /// <summary>
    /// This is valid only after Start has assigned anim.
    /// </summary>
    public void textAnimPlay()
    {

        anim.SetTrigger("textAnimStart");

    }


}
