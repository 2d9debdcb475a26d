/*
 * Gives this object's GUITexture a random texture at start. Outside MenuPage, it also moves
 * LoadingHandler's bar to a position matching the picked texture.
 */
using UnityEngine;

public class RandomTextureChanger : MonoBehaviour {
	
	public Texture[] texture;
	int index;
	LoadingHandler handler;
	
	// Use this for initialization
	void Start () {
		// The integer Range excludes its upper bound, so index runs from 0 to Length-1.
		index = Random.Range(0, texture.Length);
		gameObject.guiTexture.texture = texture[index];
		if(Application.loadedLevelName != "MenuPage")
		{
		 handler = GameObject.Find("LoadingHandler").GetComponent<LoadingHandler>();
		 if(index == 0)
		 {
			 handler.xpos = 955;
			 handler.ypos = 790;
		 }
		 else
		 {
			 handler.xpos = 484;
			 handler.ypos = 788;
		 }
		}
	}
	
	public int GetIndex()
	{
		return index;
	}
}
