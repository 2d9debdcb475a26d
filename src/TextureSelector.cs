/*
 * Shows, on this object's GUITexture, the array entry at the index returned by the
 * RandomTextureChanger on Upgrade_Bg.
 */
using UnityEngine;

public class TextureSelector : MonoBehaviour {
	
	public Texture[] texture;
	RandomTextureChanger randomTextureChanger;
	int index;
	
	// Use this for initialization
	void Start () {
		randomTextureChanger = GameObject.Find("Upgrade_Bg").GetComponent<RandomTextureChanger> ();
		index = randomTextureChanger.GetIndex ();
		gameObject.guiTexture.texture = texture [index];
	}

}
