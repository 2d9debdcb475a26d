using UnityEngine;

/// <summary>
/// Walks the player along the view on the ground plane; Controller sets the input.
/// </summary>
public class FPSRigidBodyWalker : MonoBehaviour {

	// -1 to 1: sideways and forward.
	public float inputX = 0;
	public float inputY = 0;
	public float speed = 4;

	static FPSRigidBodyWalker _instance = null;
	public static FPSRigidBodyWalker walkerObj
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(FPSRigidBodyWalker)) as FPSRigidBodyWalker;
			}
			return _instance;
		}
	}

	void Update () {
		Transform view = Camera.main.transform;
		Vector3 forward = new Vector3(view.forward.x, 0, view.forward.z).normalized;
		Vector3 right = new Vector3(view.right.x, 0, view.right.z).normalized;
		Vector3 move = forward * inputY + right * inputX;
		transform.position = transform.position + move * speed * Time.deltaTime;
	}
}
