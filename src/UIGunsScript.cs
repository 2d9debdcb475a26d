/*
 * Draws the icon of the player's current weapon near the top-right corner on every GUI pass. Start
 * caches the PlayerWeapons component found on FPS_Weapons. OnGUI then maps its currentWeapon
 * values 0 through 9 to ten textures, each drawn in its own hand-set rectangle.
 */
using UnityEngine;

public class UIGunsScript : MonoBehaviour {
	public Texture Sword;
	public Texture CZ_65;
	public Texture MP6K;
	public Texture Wader;
	public Texture G_36;
	public Texture HeavyScar;
	public Texture AR_57;
	public Texture AKG_468;
	public Texture Hamr_69;
	public Texture M4_A1;
	public PlayerWeapons playerWeapons;
	public float x1;
	public float x2;
	// Use this for initialization
	void Start () {
		playerWeapons = GameObject.Find("FPS_Weapons").GetComponent<PlayerWeapons>();
	}
	
	
	
	void OnGUI(){
		// This runs before any draw, so whatever GUI state it sets applies to every rectangle
		// below.
		ScaleController.setGUIScale();
			// A currentWeapon value outside 0 to 9 matches no branch and draws nothing.
			if (playerWeapons.currentWeapon==0){
				// ScaleToFit keeps the texture's aspect inside the rectangle. A negative y lets
				// the rectangle begin slightly above the top edge.
				GUI.DrawTexture(new Rect(1076.88f,-10.64f,197,88),Sword,ScaleMode.ScaleToFit,true);
			}else if(playerWeapons.currentWeapon==1){
				GUI.DrawTexture(new Rect(1063.18f,13.58f,197,110),CZ_65,ScaleMode.ScaleToFit,true);
			}else if(playerWeapons.currentWeapon==2){
				GUI.DrawTexture(new Rect(1063.18f,13.58f,197,110),MP6K,ScaleMode.ScaleToFit,true);
			}else if(playerWeapons.currentWeapon==3){
			GUI.DrawTexture(new Rect(1076.22f,-11.16f,197,110),Wader,ScaleMode.ScaleToFit,true);
			}else if(playerWeapons.currentWeapon==4){
			GUI.DrawTexture(new Rect(1074.4f,0f,197,88),G_36,ScaleMode.ScaleToFit,true);
			}else if(playerWeapons.currentWeapon==5){
			// The wider 250 rectangles start further left so their right edge lands near that of
			// the 197-wide ones: 1025.22 + 250 = 1275.22, against 1076.88 + 197 = 1273.88.
			GUI.DrawTexture(new Rect(1025.22f,-11.83f,250,110),HeavyScar,ScaleMode.ScaleToFit,true);
			}else if(playerWeapons.currentWeapon==6){
			GUI.DrawTexture(new Rect(1071.28f,0f,197,110),AR_57,ScaleMode.ScaleToFit,true);
			}else if(playerWeapons.currentWeapon==7){
			GUI.DrawTexture(new Rect(1024.48f,-11f,250,110),AKG_468,ScaleMode.ScaleToFit,true);
			}else if(playerWeapons.currentWeapon==8){
			GUI.DrawTexture(new Rect(1054.3f,-12.77f,197,110),Hamr_69,ScaleMode.ScaleToFit,true);
			}else if(playerWeapons.currentWeapon==9){
			GUI.DrawTexture(new Rect(1074.56f,-11.69f,197,110),M4_A1,ScaleMode.ScaleToFit,true);
			}
}
}
