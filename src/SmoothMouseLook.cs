/*
 * Turns the camera from touch input. A finger that starts in the left part of the screen steers
 * yaw like a joystick, measured from where it first touched. A finger in the right or upper area
 * drags both yaw and pitch by its per-frame movement. Update calls TakeInputForRotation and then
 * TakeInputForYRotation, and both write shared raw input fields that the first method converts
 * into accumulated angles. Recoil offsets are added on top of the clamped angles, and the rotation
 * eases toward its target each frame. Static helpers test touches against rectangles laid out for
 * a 1280 by 800 screen.
 */
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour
{
	
	
	public float sensitivity = 4;
	[HideInInspector]
	public float sensitivityAmt = 4;
	private float minimumX = -360;
	private float maximumX = 360;
	/// <summary>
	/// Pitch limits in degrees; at clamp time the recoil offset shifts this window down by recoilY.
	/// </summary>
	private float minimumY = -25;
	private float maximumY = 10;
	
	[HideInInspector]
	public float rotationX = 0f;
	[HideInInspector]
	public float rotationY = 0f;

    [HideInInspector]
    public float inputY;

	Quaternion originalRotation;
	public float f1;
	public float f2;
	Transform myTransform;
	[HideInInspector]
	public float recoilX = 0f;
	[HideInInspector]
	public float recoilY = 0f;
	bool isRotating ;
	public float smoothSpeed = 0.35f;
	private Vector3 TempTouchPos = Vector3.zero; //use Vector3 to save pos_x,pos_y
	private Vector3 nextTouchPos = Vector3.zero; //use Vector3 to save pos_x,pos_y
	/// <summary>
	/// A value of -1 means no finger owns the drag; the same holds for rotateFingerId.
	/// </summary>
	private int rotateYFingerId = -1;
	private Vector3 ypos = Vector3.zero;

	private int rotateFingerId = -1;//finger which are rotating camera
	private Vector3 xpos = Vector3.zero;
    private float mouseXValue ;
    private float mouseYValue ;
    private float rawMouseXValue ;
    private float rawMouseYValue ;



	private static Rect scalerect = new Rect(0,0,200,200);
    private static Vector2 touchPoint;
    private static Rect rect;




    GUITexture blackBgRight;
	/// <summary>
	/// Start needs a scene object named blackBgRight, because it reads guiTexture from the Find
	/// result without a null check.
	/// </summary>
	void Start () 
	{
		myTransform = transform;
		originalRotation = myTransform.localRotation;
		sensitivityAmt = sensitivity;
		blackBgRight = GameObject.Find("blackBgRight").guiTexture;
		Screen.showCursor = false;
        

	}
	/// <summary>
	/// Calls guiControl.buttoncalculations with the texture's pixel size and a 1280 by 480
	/// reference, then sets the inset from the screen width divided by two guiControl values.
	/// </summary>
	private void SetToScaleController (GUITexture guiObject)
	{
		guiControl.buttoncalculations(guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height,1280,480);
		guiObject.pixelInset =  new Rect(0,0 , Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
	}
	void OnGUI()
	{
	}
	void Update () 
	{
		// When timeScale is 0 or there are no touches, input is skipped and the cursor is
		// released, so the divisions by timeScale further down only run while it is above zero.
		if(Time.timeScale>0)
		{
			if(Input.touchCount > 0)
			{
				TakeInputForRotation();
				TakeInputForYRotation();
				isRotating = true;
			}
			else
			{
				Screen.lockCursor = false;
				Screen.showCursor = true;
				isRotating = false;
			}
		}
		else
		{
			Screen.lockCursor = false;
			Screen.showCursor = true;
			isRotating = false;
		}

		
	}
	
	
	
	void TakeInputForRotation()//take input for rotation
	{
		Screen.lockCursor = true;
		Screen.showCursor = false;
        for( int i = 0; i < Input.touchCount; ++i ) {
            
                // Only touches that begin in the left 37% of the width can claim the turn finger.
                if(Input.GetTouch(i).position.x< Screen.width*0.37f)
            {
           
                if(Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    // Get the position of a finger 
                    xpos = Input.GetTouch(i).position;
                    rotateFingerId = Input.GetTouch(i).fingerId;
                }
            }
            if( Input.GetTouch(i).phase == TouchPhase.Moved)
            {
              

                if(rotateFingerId == Input.GetTouch(i).fingerId)
                {         

                    // This is the distance from the start point, not a per-frame delta, so holding
                    // the finger still keeps turning.
                    rawMouseXValue =  Input.GetTouch(i).position.x - xpos.x ;
                }
                
            }
            if(Input.GetTouch(i).phase == TouchPhase.Ended)
            {

					if(rotateFingerId == Input.GetTouch(i).fingerId)
					{
						rawMouseXValue = 0;
						xpos = Vector3.zero;				
						rotateFingerId = -1;
                        
                    }                
            }
        }

        // For example, a finger held 100 px right of its start gives 100/50 = 2, and with
        // sensitivity 4 and timeScale 1 rotationX grows by 8 degrees every frame.
        mouseXValue = rawMouseXValue/50 ;
        // rawMouseYValue is only set in TakeInputForYRotation, which runs after this, so tilt
        // input takes effect one frame later.
        mouseYValue = rawMouseYValue/50 ;
   
	   
		
		rotationX += mouseXValue*sensitivityAmt*Time.timeScale;
        
		rotationY += mouseYValue*sensitivityAmt *Time.timeScale;
		
		
		
		// Once the step would push pitch past the top limit by more than the recoil, the recoil is
		// folded into rotationY and cleared.
		if( maximumY - mouseYValue*sensitivityAmt*Time.timeScale < recoilY)
		{
			rotationY += recoilY;
			recoilY = 0;
		}
		
		if( maximumX - mouseXValue*sensitivityAmt*Time.timeScale < recoilX)
		{
			rotationX += recoilX;
			recoilX = 0;
		}
		
		rotationX = ClampAngle (rotationX, minimumX , maximumX);
		// With recoilY 3 the window becomes -28 to 7, so rotationY plus recoilY still stays within
		// -25 to 10.
		rotationY = ClampAngle (rotationY, minimumY - recoilY, maximumY - recoilY);
		
		Quaternion xQuaternion = Quaternion.AngleAxis (rotationX + recoilX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis (rotationY + recoilY, -Vector3.right);
		
		// At 60 fps smoothDeltaTime*60 is about 1, so each frame moves roughly 35% of the way
		// toward the target.
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation,originalRotation * xQuaternion * yQuaternion,smoothSpeed*Time.smoothDeltaTime*60/Time.timeScale);
		
		// Keeps pitch and yaw and forces roll to zero.
		myTransform.rotation = Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, 0);  
		
	}
	
	public static float ClampAngle(float angle,float min,float max)
	{
		// The remainder keeps the sign, so 370 becomes 10 and -370 becomes -10 before the clamp.
		angle = angle % 360; 
		if ((angle >= -360F) && (angle <= 360F)) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}			
		}
		
		return Mathf.Clamp (angle,min,max);
	}
	
	void TakeInputForYRotation()//take input for up/down rotation
	{

        for (int i = 0; i < Input.touchCount; ++i)
        {
          
            // Claims touches right of 35% of the width, or in the upper part of the screen; a
            // touch between 35% and 37% can also be claimed by the turn handler.
            if (Input.GetTouch(i).position.x > Screen.width * 0.35f || ((Input.GetTouch(i).position.x < Screen.width * 0.7f) && (Input.GetTouch(i).position.y > Screen.height * 0.45f)))
            {
               
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    rotateYFingerId = Input.GetTouch(i).fingerId;
                }
            }

            if (Input.GetTouch(i).phase == TouchPhase.Moved)
            {

                // Eases the raw values toward 40 times the finger's movement this frame, with a
                // factor of about 0.35*80/60 ≈ 0.47 at 60 fps.
                if (rotateYFingerId == Input.GetTouch(i).fingerId)
                {
                    // Both this and the turn finger write rawMouseXValue. The later write in a
                    // frame wins.
                    rawMouseXValue =  Mathf.Lerp(rawMouseXValue, Input.GetTouch(i).deltaPosition.x*40, smoothSpeed * Time.smoothDeltaTime * 80 / Time.timeScale);
                        rawMouseYValue =  Mathf.Lerp(rawMouseYValue, Input.GetTouch(i).deltaPosition.y*40, smoothSpeed * Time.smoothDeltaTime * 80 / Time.timeScale);
                }

            }
            // Lifting this finger zeroes both raw axes, so the turn stops at once.
            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                    if (rotateYFingerId == Input.GetTouch(i).fingerId)
                    {
                        rawMouseXValue = 0;
                        rawMouseYValue = 0;
                        rotateYFingerId = -1;
                    
                }
            }
        }

        


	}

    public static bool Contains_POS(float xPos, float yPos, float width, float height)
    {
        setRect(xPos, yPos, width, height);
        for (int i = 0; i < Input.touchCount; ++i)
        {
            touchPoint.x = Input.touches[i].position.x;
            // Touch y counts up from the bottom, while the layout rect counts down from the top,
            // hence the flip.
            touchPoint.y = Screen.height - Input.touches[i].position.y;           
            if (ScaleRect(rect).Contains(touchPoint))
            {
                return true;
            }
        }
        return false;
    }
	
	public static Rect ScaleRect (Rect layoutRect)
	{
		// On a 1920 by 1200 screen a layout rect of (100,100,200,200) becomes (150,150,300,300).
		scalerect.x = layoutRect.x * Screen.width/1280;
		scalerect.y = layoutRect.y * Screen.height/800;
		scalerect.width = layoutRect.width * Screen.width/1280;
		scalerect.height = layoutRect.height * Screen.height/800;
		return scalerect;
	}

    /// <summary>
    /// Writes the static rect that Contains_POS passes to ScaleRect.
    /// </summary>
    public static void setRect(float xPos, float yPos, float width, float height)
    {
        rect.x = xPos;
        rect.y = yPos;
        rect.width = width;
        rect.height = height;
    }
}
