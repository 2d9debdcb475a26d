/*
 * Spins the object around the camera's up axis at a speed that eases toward a slow idle spin, and
 * lets horizontal touch drags set that speed. Start loops a slowed Smoke animation. Update caps
 * the speed each frame, and FixedUpdate eases and applies it.
 */
using UnityEngine;

public class RotateMe : MonoBehaviour {
	public float MoveSens = 0.5f;
     private Vector3 speed;
    private Vector3 avgSpeed;
    private bool dragging;
     public float rotationSpeed = 1;
 	public float lerpSpeed = 1;

    private Vector3 targetSpeedX;

    private Vector2 TouchPos1;
    private Vector2 TouchPos2;
	private float MoveSpeed;

	private float Mover;
	private float DragLength;
	private float Sensitivity = 0.2f;

	private float Pos1;
	private float Pos2;
	
	
	void Start () {

		animation.Play("Smoke");
		animation["Smoke"].normalizedSpeed = 0.15f;
		animation.wrapMode = WrapMode.Loop;
	}
	

	void Update () {
		
	// Only positive speeds are capped, so negative speeds from rightward drags pass through
	// unchanged.
	if (rotationSpeed > 0.2f) {
		rotationSpeed = 0.2f;
		} 
	}
    
    
	void FixedUpdate () {
		
		
		rotationSpeed = Mathf.Lerp(rotationSpeed, 0.05f, 0.8f * Time.deltaTime);
		transform.Rotate(Camera.main.transform.up * rotationSpeed, Space.World);
		
        if(Input.touchCount>0) {
            for(int i = 0;i<Input.touchCount;i++) {
                Touch finger = Input.GetTouch(i);
                // Touches in the bottom ninth of the screen are ignored.
                if(finger.position.y > Screen.height/9) {
                    if(finger.phase==TouchPhase.Began) {
                        dragging = false;
                        Debug.Log("Touched On The Screen");
                        TouchPos1 = finger.position;
                        TouchPos2 = finger.position;
						MoveSpeed = 0;
						Pos1 = finger.position.x;
						Pos2 = finger.position.x;
                       }
					if (finger.phase == TouchPhase.Moved) {
						Pos2 = finger.position.x;
						TouchPos2 = finger.position;
						speed = TouchPos2 - TouchPos1;
						speed = new Vector2 (speed.x, 0);
						MoveSpeed = speed.magnitude * 0.1f;
						// The speed follows the horizontal drag since the last sample, with its
						// sign flipped: 10 pixels right gives -2.
						rotationSpeed = -(speed.x * 0.2f);
						
						// Moving the anchor here makes each Moved sample measure only the movement
						// since the previous one.
						TouchPos1 = finger.position;
						Debug.Log ("pos is " + (Pos2 - Pos1));
						
						// With Sensitivity at 0.2, a 20-pixel step becomes 4, which is then
						// clamped to 2.
						DragLength = Mathf.Clamp ((Pos2 - Pos1) * Sensitivity, -2, 2);
						Pos1 = finger.position.x;
						Debug.Log ("Drag Length" + DragLength);
						DragLength = Mathf.Lerp (DragLength, 0, 0.5f * Time.deltaTime);
						avgSpeed = Vector3.Lerp (avgSpeed,speed, Time.deltaTime * 5);
                    }
                    else {
                        speed = avgSpeed;
                        dragging = false;
                    }
                }
            }
        }
    }
}
