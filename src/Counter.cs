using UnityEngine;

public class Counter : MonoBehaviour
{

    TextMesh textChanger;

    // Use this for initialization
    void Start()
    {
        textChanger = GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            int x = int.Parse(textChanger.text);
            x--;
            textChanger.text = x + string.Empty;
        }
    }
}
