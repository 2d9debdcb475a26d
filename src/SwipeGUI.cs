/*
 * Draws one card of a horizontally swiped carousel, whose index comes from the object's name. Each
 * OnGUI pass tells a tap from a swipe by how far the pointer moved between press and release, then
 * draws the card inside SwipeManager's group, offset by this object's x position. A tap on the
 * card selects it and updates UpgradePage, the buy button starts a purchase, and the selected card
 * gets a glow.
 */
using UnityEngine;

public class SwipeGUI : MonoBehaviour {
	
	private Transform mytransform;	
	private int index;
	private float alpha;
	
	public float WidthOfGUITexture;
	public float HeightOfGUITexture;
	
	public float GlowOffsetX;
	public float GlowOffsetY;
	public float GlowWidth;
	public float GlowHeight;
	
	public float x1 ;
	public float x2 ;
	
	private int NumOfChapter = 1;
	
	private Vector3 firstTouch;
	private Vector3 secTouch;
	private float diffTouch;
	private bool isDirectTouch = false;		
	private int levelIndex  = 0;
	
	public int GuiDepth = 1;
	
	
	// Use this for initialization
	void Start () {
		// get my transform;
		mytransform = transform;
		// int.Parse throws if the object's name is not a whole number.
		index = int.Parse( mytransform.name );
	}
	
	
	void OnGUI(){
		GUI.depth = GuiDepth;
		// Cards with a local x outside -1150 to 1150 skip drawing and input. This return comes
		// before any BeginGroup, so no group is left open.
		if( mytransform.localPosition.x <= -1150f || mytransform.localPosition.x > 1150f){

			return;
		}
		
		if( Input.GetMouseButtonDown(0)){
			firstTouch = Input.mousePosition;
		}
		
		if( Input.GetMouseButtonUp(0)){
			
			secTouch = Input.mousePosition;
			
			diffTouch = Vector3.Distance(secTouch,firstTouch);
			// A press at (100,200) and a release at (106,208) are 10 pixels apart, so that counts
			// as a tap. The flag is set before the buttons below, so a release is judged in the
			// same pass.
			if( diffTouch < 11 ){
				isDirectTouch = true; //not a swipe ... direct selection
			}else{
				isDirectTouch = false; //this would be a swipe ... no selection
			}
		}
		
		
		GUI.BeginGroup(ScaleController.scaledRect(SwipeManager.SharedInstance.x1,SwipeManager.SharedInstance.x2,SwipeManager.SharedInstance.x3,SwipeManager.SharedInstance.x4));			
			
		GUI.BeginGroup( ScaleController.scaledRect(mytransform.position.x, 0, 1280,  800)); // width tobe same as x3 in beginGroup.
		
		GUI.enabled = (IslevelUnLock()) ? false : true;			
		Rect cardRect = new Rect(0, 0, WidthOfGUITexture, HeightOfGUITexture );	
					
		GUI.DrawTexture(ScaleController.scaledRect(cardRect), SwipeManager.SharedInstance.levels[ index ]);
		
		
		// A button with no label and no style puts an invisible hit area over the card.
		if( GUI.Button( ScaleController.scaledRect(cardRect),string.Empty,GUIStyle.none ) && isDirectTouch)
		{
				
				SwipeManager.SharedInstance.selectedIndex = index ;
				
				levelIndex = index + 1;
			
				// update gun information;
				
				if( UpgradePage.SharedInstance){
					UpgradePage.SharedInstance.UpdateGunInfo(index);
				}
		
		}	
			
		if ( GUI.Button( ScaleController.scaledRect( x1 , x2, 140 ,40),SwipeManager.SharedInstance.buyBtn, GUIStyle.none) && isDirectTouch){			
			print("Buy " + index + " clicked");
			// Card indexes 0 to 6 map to SKU positions 0 and 3 to 8, and any other index buys
			// nothing.
			switch(index){
			case 0: //PROF
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
				break;			
			
			case 1: //PREDATOR
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[3]);
				break;
			
			case 2: //FC
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[4]);
				break;
		
			
			case 3: //ROCKET
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[5]);
				break;
				
			case 4: //CHAINSAW
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[6]);
				break;
				
			case 5: //Q410
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[7]);
				break;
				
			case 6: //SMG
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[8]);
			break;
			} 
		}
		
		if( index == SwipeManager.SharedInstance.selectedIndex ){
			
			GUI.DrawTexture(ScaleController.scaledRect(GlowOffsetX,GlowOffsetY,GlowWidth,GlowHeight),SwipeManager.SharedInstance.TEX_GLOW);
			
		}
		
		
		GUI.EndGroup();
		
		
		GUI.EndGroup();
		
		// Restores GUI.enabled so later GUI code is not drawn disabled.
		GUI.enabled = true;
		
		
		
	}// end of ongui
	
	bool IslevelUnLock(){
		return false;
	}
	
}
