using UnityEngine;

/// <summary>
/// The player's health and zoom. Zombies call ApplyDamage; at no health the wave is failed.
/// </summary>
public class FPSPlayer : MonoBehaviour {

	public bool zoomed = false;

	private float health;
	private bool isDead = false;
	private PlayerHealth playerHealth;
	private float normalFieldOfView;

	static FPSPlayer _instance = null;
	public static FPSPlayer FPSPlayerComponent
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(FPSPlayer)) as FPSPlayer;
			}
			return _instance;
		}
	}

	void Start () {
		health = PlayerPrefs.GetFloat(GameEnums.playerHealth, 100);
		playerHealth = FindObjectOfType(typeof(PlayerHealth)) as PlayerHealth;
		normalFieldOfView = Camera.main.fieldOfView;
	}

	void Update () {
		// Zooming in halves the view angle.
		Camera.main.fieldOfView = zoomed ? normalFieldOfView * 0.5f : normalFieldOfView;
	}

	public void ApplyDamage (float damage) {
		// No damage once dead, or once the wave is won.
		if(isDead || GameStateHandler.SharedInstance.PlayerWin) return;

		float oldHealth = health;
		health = Mathf.Max(health - damage, 0);
		// The bar scales its current width, so pass the share of the old health that is left.
		playerHealth.AdjustHealthBar(health / oldHealth * 100);

		if(health <= 0)
		{
			isDead = true;
			GameStateHandler.SharedInstance.LevelFailed = true;
			LeanTweenManager.SharedInstance.setCurrentTween(LEANTWEEN_STATES.SHOW_WAVE_FAILED, false);
		}
	}
}
