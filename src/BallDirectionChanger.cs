using UnityEngine;

public class BallDirectionChanger : MonoBehaviour
{
    public int counter = 5;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Bal")
        {
            counter--;
        }
    }
}
