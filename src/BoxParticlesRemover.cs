using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoxParticlesRemover : MonoBehaviour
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
        yield return new WaitForSeconds(1.5f);
        Destroy(gameObject);
    }
}
