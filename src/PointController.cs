using UnityEngine;

/// <summary>
/// The coin effect: each time FollowScript enables it for a kill, it pays the reward into the
/// bank and switches itself off again for the next kill.
/// </summary>
public class PointController : MonoBehaviour {

	public int reward;

	void OnEnable () {
		int bank = PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + reward;
		PlayerPrefs.SetInt(GameEnums.moneyInTheBank, bank);
		GameStateHandler.SharedInstance.moneyInTheBank = bank;
		gameObject.SetActive(false);
	}
}
