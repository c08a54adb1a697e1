using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GreenParticlesRemover : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(destroyDelay());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator destroyDelay()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
