/*
 * Pushes the parent's rigidbody along world x each physics step while overlapping any non-Flesh
 * collider.
 */
using UnityEngine;


public class ShooterColliderScript : MonoBehaviour {
	
	void OnTriggerStay(Collider collider){
		if (!collider.gameObject.CompareTag("Flesh")) {
						
						
						Vector3 repelDirection = new Vector3(1,0,0);
						gameObject.transform.parent.rigidbody.AddForce (repelDirection  * 50);
				}
	}

}
