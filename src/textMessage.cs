using UnityEngine;

public class textMessage : MonoBehaviour {

    public static textMessage instance;

    TextMesh textMesh;

    bool turnOn;

    float fadeStart;

    bool callOnce = true;

    // Use this for initialization
    void Start () {

        

        instance = this;
        textMesh = GetComponent<TextMesh>();
        
    }
	
	// Update is called once per frame
	void Update () {

        if(turnOn == true)
        {
            Color colorA = textMesh.color;
            // Alpha falls from 1 to 0 over the 2.1 s after hideTextMessage, e.g. 0.5 at 1.05 s. After
            // that, Lerp clamps it at 0.
            float lerp = (Time.time - fadeStart) / 2.1f;
            colorA.a = Mathf.Lerp(1.0f, 0.0f, lerp);
            textMesh.color = colorA;

        }

		
	}


    public void hideTextMessage()
    {
        // Later calls do nothing, and once fading starts it stays on.
        if(callOnce == true)
        {
            turnOn = true;
            fadeStart = Time.time;
            callOnce = false;
        }
        

    }
}
