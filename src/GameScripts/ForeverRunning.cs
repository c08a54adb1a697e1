/*
 * Keeps only the first instance alive across scene loads; any later copy sees the static flag
 * already set and destroys itself.
 */
using UnityEngine;

namespace GameScripts{
public class ForeverRunning : MonoBehaviour {

       public static bool onceLoaded; 
	// Use this for initialization
	void Start () {
		if(!onceLoaded)
        {
                 onceLoaded  = true;
                 DontDestroyOnLoad(gameObject);
        }
        else
                 Destroy(gameObject);
        
	}
	

}}
