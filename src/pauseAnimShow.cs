using UnityEngine;

public class pauseAnimShow : MonoBehaviour {

    public static pauseAnimShow instance;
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
    /// This needs Start to have run first, since Start sets instance and anim.
    /// </summary>
    public void showPause()
    {

        anim.SetTrigger("pauseAnimPlay");

    }
}
