/*
 * Turns any hit on this part into a fixed 300 damage on the root's FollowScript and counts a head
 * shot.
 */
using UnityEngine;

public class HeadShotDetector : MonoBehaviour
{
	FollowScript followScript;
	// Use this for initialization
	void Start()
	{
		followScript = gameObject.transform.root.transform.GetComponent<FollowScript>();
	}

	public virtual void ApplyDamage(float damage)
	{
		print("HeadShot");
		followScript.ApplyDamage(300);
		GameStateHandler.SharedInstance.headShots++;
	}
}
