/*
 * Scales a sprite to span the main orthographic camera's view horizontally, vertically or both,
 * plus an offset. Start caches the components, and a coroutine waits for the end of the frame
 * before scaling once.
 */
using UnityEngine;
using System.Collections;

public class SpriteStretch : MonoBehaviour{
	
	public Stretch stretchDirection;
	
	public Vector2 offset = new Vector2(0,0);
	
	private SpriteRenderer sprite;
	
	private Transform _thisTransform;
	
	// Use this for initialization
	void Start(){
		_thisTransform = this.transform;
		sprite = GetComponent<SpriteRenderer>();
		StartCoroutine("stretch");
	}
	
    IEnumerator stretch() {
		yield return new WaitForEndOfFrame();
		scale();
	}
	
	void scale(){

		// Orthographic size is half the view height, and the width follows the screen's aspect:
		// size 5 at 1920x1080 gives 10 by about 17.8.
		var height = Camera.main.orthographicSize * 2.0f;
		var width = (height / Screen.height) * (Screen.width);

		// Dividing by the sprite's unscaled size gives the fill scale, and the offset is added to
		// that scale, not to world units.
		float newWidth = width/sprite.sprite.bounds.size.x;

		newWidth = newWidth + offset.x;

		float newHeight = height/ sprite.sprite.bounds.size.y;

		newHeight = newHeight + offset.y;


		switch(stretchDirection){
		
		case Stretch.Horizontal:
		
			_thisTransform.localScale = new Vector3(newWidth,_thisTransform.localScale.y,_thisTransform.localScale.z);
			
			break;
			
		case Stretch.Vertical:
		
			_thisTransform.localScale = new Vector3(_thisTransform.localScale.x,newHeight, _thisTransform.localScale.z);
			
			break;
			
		case Stretch.Both:
		
			_thisTransform.localScale = new Vector3(newWidth,newHeight, _thisTransform.localScale.z);
			
			break;
			
		}
		
	}
	
	public enum Stretch {Horizontal, Vertical, Both};
	
	
}
