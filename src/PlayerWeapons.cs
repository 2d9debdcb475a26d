using UnityEngine;
using System.Collections;

/// <summary>
/// The gun in the player's hands. The first SelectWeapon readies the gun Controller chose; each
/// later one changes to the next unlocked gun.
/// </summary>
public class PlayerWeapons : MonoBehaviour {

	// Gun number, 1 to the unlocked count (UIGunsScript draws its icon).
	public int currentWeapon;

	private bool isWeaponReady = false;

	static PlayerWeapons _instance = null;
	public static PlayerWeapons playerWeaponObj
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(PlayerWeapons)) as PlayerWeapons;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Controller always passes 0: the argument picks no gun.
	/// </summary>
	public IEnumerator SelectWeapon (int index) {
		if(!isWeaponReady)
		{
			// Level start: keep the gun Controller set.
			isWeaponReady = true;
		}
		else
		{
			currentWeapon++;
			if(currentWeapon > PlayerPrefs.GetInt(GameEnums.unlockdGuns))
				currentWeapon = 1;
		}
		yield return null;
	}
}
