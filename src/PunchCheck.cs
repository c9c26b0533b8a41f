/*
 * Destroys any object tagged Human that physically collides with it.
 */
using UnityEngine;

public class PunchCheck : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "Human"){
			Destroy(other.gameObject);
		}
	}
}
