/*
 * Removes this object's Rigidbody on its first trigger contact.
 */
using UnityEngine;

public class SelfRemoveRigidBody : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter() {
	if (gameObject.rigidbody) {
		Destroy(gameObject.rigidbody);
		}
	}
}
