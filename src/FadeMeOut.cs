/*
 * Shows a help overlay that fades out, tells the in-game help object, then destroys itself. The
 * fade starts stayTime seconds after Start, or for clickable overlays when a left click lands on
 * the on-screen control matched to this clone's name. Once fading has started, Update lowers alpha
 * every frame.
 */
using UnityEngine;

public class FadeMeOut : MonoBehaviour {

	public float stayTime;
	private bool startFadeout = false;
	
	private GUITexture myGuiTexture;
	private float alpha;
	private NewInGameHelp newInGameHelp;
	
	/// <summary>
	/// Only Start reads this, so it must be set before Start runs if the overlay is to wait for a
	/// click instead of a timed fade.
	/// </summary>
	[HideInInspector]
	public bool clickable = false;
	
	private GUITexture clickableTexture;
	
	private float speed = 1.5f;
	
	// Use this for initialization
	void Start () {
		myGuiTexture = gameObject.guiTexture;
		// find in game help
		newInGameHelp = GameObject.Find("InGameHelp").GetComponent<NewInGameHelp>();
		// set to SCaledrect
		this.SetToScaleController(myGuiTexture);
		// see is clickable
		if( !clickable) // if not clickable fade it out in specified time
			Invoke("StartFadeOut",stayTime);
		else{
			
			if( this.name == ("Move(Clone)") ){
				clickableTexture = GameObject.Find("JoyStick").GetComponent<GUITexture>();
			}else if( this.name == ("Shoot(Clone)") ){
				clickableTexture = GameObject.Find("shootBtn").GetComponent<GUITexture>();
			}else if( this.name == ("Reload(Clone)") ){
				clickableTexture = GameObject.Find("reload_Btn").GetComponent<GUITexture>();
			}else if( this.name == ("Zoom(Clone)") ){
				clickableTexture = GameObject.Find("zoomBtn").GetComponent<GUITexture>();
			}else if( this.name == ("GunChange(Clone)") ){
				clickableTexture = GameObject.Find("gunBtn").GetComponent<GUITexture>();
			}
		}
			
	}
	
	// Update is called once per frame
	void Update () {
		if( startFadeout ){
			
		
			
			// Each frame alpha moves a fraction of speed*deltaTime toward zero. At alpha 1 with
			// deltaTime 0.02 the step is 0.03, giving 0.97, so the fade slows as alpha shrinks.
			alpha =  Mathf.Lerp( myGuiTexture.color.a , 0 ,speed * Time.deltaTime);
			// update alpha
			myGuiTexture.color = new Color( myGuiTexture.color.r ,  myGuiTexture.color.g  , myGuiTexture.color.b  , alpha);
			
			// Lerp alone never reaches zero, so the fade ends once alpha drops below 0.2.
			if( alpha < 0.2f ){
				FadeOutComplete();
			}
		}
		
		if( clickable && Input.GetMouseButtonDown( 0 ) ){
			if( clickableTexture.GetScreenRect().Contains(Input.mousePosition) ){
				StartFadeOut();
			}
		}
	}// end of update
	
	void StartFadeOut(){
		startFadeout = true;
	}
	
	void FadeOutComplete(){
		newInGameHelp.FadeOutComplete();
		Destroy(this.gameObject);
	}
	
	void SetToScaleController( GUITexture guiObject){
		// Keeps the inset's width and height but resets its offset to 0,0.
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);
	}
}
