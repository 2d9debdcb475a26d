using UnityEngine;

public class UpDown : MonoBehaviour {

	private float angle = 0;
	private float y;
	private float maxUpAndDown = 0.02f;
	private float speed = 200;
	private float toRadians = Mathf.PI / 180;
	
	// Update is called once per frame
	void Update () {
		// Angle advances at 200 degrees per second and is kept below about 360 so the float stays
		// small.
		angle += speed * Time.deltaTime;
		if (angle > 360){
			angle -= 360; 
		}
		
		float lastY = y;
		y = maxUpAndDown * Mathf.Sin(angle * toRadians);
		// The last frame's offset is taken back, so the object swings up to 0.02 units about its
		// place.
		transform.position = new Vector3(transform.position.x, transform.position.y - lastY + y, transform.position.z);
	}
}
