using UnityEngine;

/// <summary>
/// Fires the gun while Controller holds fire: a shot every fireRate seconds along the view, and
/// whatever collider it hits is sent ApplyDamage.
/// </summary>
public class WeaponBehavior : MonoBehaviour {

	public static bool fire = false;

	public float fireRate = 0.15f;
	public float damage = 35;
	public float range = 200;

	private float nextFireTime = 0;

	void Update () {
		if(!fire || Time.timeScale <= 0 || Time.time < nextFireTime) return;
		nextFireTime = Time.time + fireRate;
		Fire();
	}

	void Fire () {
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
		{
			// A zombie's body (FollowScript) or its Head (HeadShotDetector).
			hit.collider.gameObject.SendMessage("ApplyDamage", damage);
		}
	}
}
