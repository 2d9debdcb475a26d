/*
 * Turns touch input on a mobile shooter HUD into player actions each frame. A touch held over the
 * shoot area fires, a fresh tap on the zoom or gun button toggles zoom or switches weapon, and the
 * vertical joystick axis drives walker movement. Start sizes the HUD textures, restores the saved
 * gun and selects it. Hit tests share the static rect and touchPoint fields: setRect fills rect in
 * 1280x800 layout units, ScaleRect maps it to the screen, and touch y is flipped to count from the
 * top.
 */
using UnityEngine;

public  class Controller : MonoBehaviour {
	public  GUITexture shootBtn;	
	public  GUITexture zoomBtn;	
	public  GUITexture gunBtn;
	public  GUITexture reload_Btn;
	public  GUITexture reloadStrip;
	public  GUITexture blackBgRight;
	public  GUITexture joyStick;	
	/// <summary>
	/// Toggled between 0 and 1 by each new tap on the zoom area, and mirrored into FPSPlayer's
	/// zoomed flag.
	/// </summary>
	public static int zoomState=0;
	private bool weaponControllPressesedOnce;
	private float  totalGunsUnlocked;
	private int j;

	
	private static Vector2 touchPoint;
   	private static Rect rect;
	private static bool xbc = false;
	public Texture bgTemp;
	public float         x1=0;
	public float         x2=0;
	
	private static Rect scalerect = new Rect(0f,0f,200f,200f);
    

	

	private PausePage pausePage;
	/// <summary>
	/// Set in Start from the saved gun if help was shown, otherwise 2, then copied to PlayerWeapons
	/// before ChangeGun runs.
	/// </summary>
	public static int gunNo=1;

	 private static int w = 2;
	private static int v;


		int joyStickFingerId;
		GameObject   joystickInstance;

	[HideInInspector]
	public int isInHelp;


	 private static Controller _instance = null;
		     /// <summary>
		     /// The first get searches the scene with FindObjectOfType and caches the result; the
		     /// setter can replace it.
		     /// </summary>
		     public static Controller Instance
		     {
		         get
		         {
		             if (_instance == null)
		             {
		                 _instance = GameObject.FindObjectOfType(typeof(Controller)) as Controller;
		             }
		             return _instance;
		         }
		         set 
		         {
            		_instance = value;
		         }
		     }




	void Start () {
				SetToScaleController(shootBtn);


			SetToScaleController(zoomBtn);
			SetToScaleController(gunBtn);
			SetToScaleController(blackBgRight);
			SetToScaleController(reload_Btn);
			SetToScaleController(reloadStrip);
			SetToScaleController(joyStick);
		// A value of 0 turns on tutorial gating in Update, where each button responds only at its
		// own helpIndex step.
		isInHelp = PlayerPrefs.GetInt(GameEnums.ShownGameHelp);
			pausePage=GameObject.Find("PausePage").GetComponent<PausePage>();

				totalGunsUnlocked=PlayerPrefs.GetInt(GameEnums.unlockdGuns);
		

	if(PlayerPrefs.GetInt(GameEnums.ShownGameHelp)==1)
		{
			gunNo=PlayerPrefs.GetInt(GameEnums.currentGunActive);
		}
		else
		{
			gunNo=2;
		}

		PlayerWeapons.playerWeaponObj.currentWeapon = gunNo;
			ChangeGun();
	
		
	}


				private void SetToScaleController(GUITexture guiObject)
		{
			// pixelInset height is also taken from Screen.width, divided by the values that
			// buttoncalculations has just set from the texture's size and the 1280x480 reference.
			guiControl.buttoncalculations(guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height,1280,480);
		
			guiObject.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		}
	void  OnGUI () {
		GUI.depth = -5;
		ScaleController.setGUIScale();
    }
	// Update is called once per frame
	void  Update () {



			if(!Input.multiTouchEnabled)
			Input.multiTouchEnabled    = true;

		// With no touches, movement and firing stop and v and w go back to 2.
		if(Input.touchCount==0)
		{
			FPSRigidBodyWalker.walkerObj.inputX=0;
			FPSRigidBodyWalker.walkerObj.inputY=0;
			v = 2;
	        w = 2;
        	WeaponBehavior.fire=false;
		}
		else
		{





			MovementControl();
		// Contains_POS accepts touches in any phase, so fire stays true while a finger is held.
		// The gating return leaves Update, which also skips the zoom and gun checks for that
		// frame.
		if(Contains_POS(934.65f,564.57f,149,143))
		 {
		 	if(isInHelp == 0 && GameEnums.helpIndex != 3) return;
		 	WeaponBehavior.fire=true;

		 }
		 else
		 {
		 	WeaponBehavior.fire=false;
		 }

		 // Contains_POS2 counts only touches in the Began phase, so a held finger toggles zoom
		 // once, not every frame.
		 if(Contains_POS2(1113.89f,676.50f,104f,104f))
		 {
		 	if(isInHelp == 0 && GameEnums.helpIndex != 2) return;
		 	// Each new tap flips zoom, with zoomState tracking the state.
		 	if(zoomState==0)
		 	{
			  zoomState=1;
			  FPSPlayer.FPSPlayerComponent.zoomed=true;
		 	}else{
		 		FPSPlayer.FPSPlayerComponent.zoomed=false;
		 		zoomState=0;
		 	}
		 }else if(Contains_POS2(1113.89f,483.44f,104f,104f))
		 {
		 	if(isInHelp == 0 && GameEnums.helpIndex != 5) return;
		 	ChangeGun();
		 }


	}
	}

			public void ChangeGun()
	{
		// Starts the SelectWeapon(0) coroutine on the PlayerWeapons object.
		PlayerWeapons.playerWeaponObj.StartCoroutine(PlayerWeapons.playerWeaponObj.SelectWeapon(0));
	}



			void MovementControl()
		{

			
							for (int i = 0; i < Input.touchCount; ++i) 
							{
							   // Only touches in the left 35% of the width count; at 1920 pixels
							   // wide that means x below 672.
							   if(Input.GetTouch(i).position.x<Screen.width*0.35f)
								{
								    if(Input.GetTouch(i).position.y<Screen.height)
									{


										// The axis is snapped to -1, 0 or 1 at ±0.4, and it is
										// read the same way whichever touch passed the check.
										if ( CrossPlatformInput.GetAxis("Vertical") > 0.4f ) {
										FPSRigidBodyWalker.walkerObj.inputY =1;
										}
										else if(CrossPlatformInput.GetAxis("Vertical") < -0.4f)
										{
											FPSRigidBodyWalker.walkerObj.inputY = -1;
										}
										else{
											FPSRigidBodyWalker.walkerObj.inputY = 0;
										}
									}
								}
							}

							




		}

		/// <summary>
		/// At 1920x1080 the layout x 934.65 scales to 1401.98 and y 564.57 scales to 762.17.
		/// </summary>
		public static bool Contains_POS(float xPos,float yPos,float width,float height){
		     		
		    	
		     
		        setRect(xPos,yPos,width,height);
		        for (int i = 0; i < Input.touchCount; ++i) {
				  touchPoint.x=Input.touches[i].position.x;
		            // Unity touch positions start at the bottom left, while Rect.Contains here
		            // uses a top-down y.
		            touchPoint.y=(Screen.height - (Input.touches[i].position.y));
		            if(Controller.ScaleRect(rect).Contains(touchPoint)){
		               	
		                return true;
		               
		            }
		        }
		      
		        return false;
		    
		}
		
		
		
		public static bool Contains_POS2(float xPos,float yPos,float width,float height){
		
		    	
		    	
		     
		        setRect(xPos,yPos,width,height);
		        for (int i = 0; i < Input.touchCount; ++i) {

		        	if(TouchPhase.Began==Input.touches[i].phase){
				        touchPoint.x=Input.touches[i].position.x;
				        
				        touchPoint.y=(Screen.height - (Input.touches[i].position.y));

				        if(Controller.ScaleRect(rect).Contains(touchPoint)){
		                
		                	// w is 1 after a hit and 0 after a miss.
		                	w=1;
		                	return true;
		                
		               }
		         	}
		        }
		
		        w=0;
		        return false;
		    
		}
		
		/// <summary>
		/// Returns the shared static scalerect, which the next call overwrites.
		/// </summary>
		public static Rect ScaleRect(Rect layoutRect)
		{
		     scalerect.x = (layoutRect.x)*Screen.width/1280f;
		        scalerect.y = (layoutRect.y)*Screen.height/800f;
		         scalerect.width = (layoutRect.width)*Screen.width/1280f;
		        scalerect.height = (layoutRect.height)*Screen.height/800f;
		         return scalerect;
		
		
		}
		
		public static void setRect(float xPos,float yPos,float width,float height ){
		        rect.x     =  xPos;
		        rect.y      =   yPos;
		         rect.width    =   width;
		        rect.height  =   height;
		    }
}
