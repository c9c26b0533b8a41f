/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;

public class PublicExitPoint : MonoBehaviour {

    void Start () {
        
	}
	
	void Update () {
		
	}
}
