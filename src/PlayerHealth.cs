/*
 * Resizes the width of the attached GUITexture health bar by a health percentage.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	
	private float health;
	private GUITexture healthBar;

	void Start () {
		healthBar = gameObject.GetComponent<GUITexture>();
	}
	
	/// <summary>
	/// This scales the current width, not the original one, so two calls with 50 leave a quarter
	/// width.
	/// </summary>
	public void AdjustHealthBar(float health) {
		healthBar.pixelInset = new Rect(
			healthBar.pixelInset.x,
			healthBar.pixelInset.y,
			healthBar.pixelInset.width * health/100,
			healthBar.pixelInset.height
		);
	}

}
