/*
 * Drives an enemy that chases the object named "FPS_Player" over a NavMesh, switching between
 * walk, run and attack animations by distance and damaging the player while attacking. Start adds
 * it to the GameStateHandler's live count and picks its death clips. A nearby regular enemy first
 * plays a rise effect and starts walking two seconds later through Invoke; any other enemy starts
 * walking at once. WalkNavMesh and Attack set the isPlayingWalk, isPlayingRun and isPlayingAttack
 * flags, which Update reads so that it does not restart a state already playing. ApplyDamage ends
 * the enemy when its hit points reach zero.
 */
using UnityEngine;

public class FollowScript : MonoBehaviour
{
	public GameObject target;
	public static string levelType;
	NavMeshAgent agent; 
	private float hitPoints = 100;
	private float framesPerHit = 100;
	private float walkSpeed_NavMesh;
	private FPSPlayer fpsPlayer;
	public string[] walkAnimations;
	public string[] attackAnimations;
	public GameObject riseFromHellEffdect;
	/// <summary>
	/// Special zombies fill only slot 0, and ApplyDamage always uses index 0 for them.
	/// </summary>
	string[] deathAnimations = new string[2];

	string walkName;
	string attackName;

	bool isPlayingWalk;
	bool isPlayingRun;
	bool isPlayingAttack;
	int counter = 0;

	public float distanceFromTarget;
	public GameObject coinInstantiator;
	PointController pointController;

	public AudioClip[] attackSounds;
	public AudioClip[] dieSounds;
	public AudioClip[] walkSounds;
	private AudioSource audioSource;

	bool walkNavMeshCalled = false;
	bool isDead = false;
	GameStateHandler gameStateHandler;
	bool pauseAction = false;

	void Start()
	{
		if (GameObject.Find("FPS_Player"))
		{
			target = GameObject.Find("FPS_Player");
			fpsPlayer = target.GetComponent<FPSPlayer>();
		}

		audioSource = gameObject.GetComponent<AudioSource>();
		agent = GetComponent<NavMeshAgent>();
		walkSpeed_NavMesh = agent.speed;
		
		gameStateHandler=GameObject.Find("GameStateHandler").GetComponent<GameStateHandler>();
		gameStateHandler.liveZombieCount++;

		if (gameObject.CompareTag("SpecialZombies"))
		{
			deathAnimations[0] = "zombi_death1";
		}
		else
		{
			for (int i = 0; i <2; i++)
			{
				deathAnimations[i] = "zombi_death" + (i + 1);
			}
		}
		coinInstantiator = GameObject.Find("FPS_Camera").gameObject.transform.Find("coinEffect1").gameObject;
		pointController=coinInstantiator.GetComponent<PointController>();
		// Beyond 10 units the second walk clip is used, otherwise the first, so walkAnimations
		// needs at least two entries.
		if (Vector3.Distance(target.transform.position, transform.position) > 10)
		{
			walkName = walkAnimations[1];
		}
		else
		{
			walkName = walkAnimations[0];
		}
		// Within 30 units a regular enemy rises first, and pauseAction keeps Update idle until
		// StartWalking runs.
		if (Vector3.Distance(transform.position, target.transform.position) < 30 && !gameObject.CompareTag("SpecialZombies"))
		{
			RiseFromHell(); // Rise From Grave
		}
		else
		{
			StartWalking();
			
		}
	}



	void Update()
	{
		if ((!target || Time.timeScale == 0) || pauseAction) return;
 
		// While the help has not been shown, the preference reads 0 and the agent is held still.
		if (PlayerPrefs.GetInt(GameEnums.ShownGameHelp) == 0)
		{
			agent.speed = 0;
		}
		else
			if (!walkNavMeshCalled)
			{
				// On the first frame after the help has been shown, walking is started once.
				WalkNavMesh();
				walkNavMeshCalled = true;
			}
		//  Force animation rate for legacy animations
		animation.clip.frameRate = 30;
		agent.SetDestination(target.transform.position);
		// target face with delay
		gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.LookRotation(fpsPlayer.transform.position - gameObject.transform.position), Time.deltaTime * 9);
		
		// Only the yaw is kept, so the model stays upright while it turns toward the player.
		gameObject.transform.eulerAngles = new Vector3(0, gameObject.transform.eulerAngles.y, 0);
		if (Vector3.Distance(target.transform.position, gameObject.transform.position) > distanceFromTarget)
		{
			if (!isPlayingWalk && !isPlayingRun)
				WalkNavMesh();
		}
		else if ((Vector3.Distance(target.transform.position, gameObject.transform.position) <= distanceFromTarget) && !isPlayingAttack)
		{

			//  Attack
			agent.speed = 0;
			// This guard keeps only one Attack pending; once Attack sets isPlayingAttack, this
			// branch stops running.
			if (!IsInvoking("Attack"))
				Invoke("Attack", 0.2f);
		}
		
		
		if (isPlayingAttack)
		{
			counter++;
			// The counter grows by one each frame during an attack, so with framesPerHit at 100
			// the player takes 10 damage on every 100th frame.
			if (counter % framesPerHit == 0)
			{
				counter = 0;
				fpsPlayer.ApplyDamage(10);
			}
		}
		// Beyond 10 units a walking enemy switches to the second clip; inside 10 units but still
		// out of reach, a running enemy drops back to the first clip.
		if (Vector3.Distance(target.transform.position, gameObject.transform.position) > 10)
		{
			if (isPlayingWalk && !isPlayingRun)
			{
				walkName = walkAnimations[1];
				WalkNavMesh();
			}
		}
		else
		{
			if (Vector3.Distance(target.transform.position, gameObject.transform.position) > distanceFromTarget && !isPlayingWalk && isPlayingRun)
			{
				walkName = walkAnimations[0];
				WalkNavMesh();
			}
		}
	}

	void RiseFromHell()
	{
		print("RiseFromHell");
		pauseAction = true;
		animation.clip = animation.GetClip("zombi_arise-01");
		animation.Play();

		Instantiate(riseFromHellEffdect, transform.position, Quaternion.identity);

		Invoke("StartWalking", 2);


	}


	void Attack()
	{
		
		// Attack
		int animationIndex = Random.Range(0, attackAnimations.Length);
		attackName = attackAnimations[animationIndex];
		animation.CrossFade(attackName);
		animation.wrapMode = WrapMode.Loop;
		isPlayingWalk = false;
		isPlayingRun = false;
		isPlayingAttack = true;

		audioSource.clip = attackSounds[Random.Range(0, attackSounds.Length)];
		audioSource.loop = true;
		audioSource.volume = 1;
		audioSource.Play();
	}

	void WalkNavMesh()
	{
		if (!target) return;
		audioSource.clip = walkSounds[Random.Range(0, walkSounds.Length)];
		audioSource.loop = true;
		audioSource.volume = 1;
		audioSource.Play();
		animation.CrossFade(walkName);
		isPlayingWalk = isPlayingRun = false;
		// The speed is set by clip name: for a base speed of 3, "zombi_run" gives 5,
		// "zombi_run_fast" gives 7, and any other name walks at 3.
		if (walkName == "zombi_run")
		{
			agent.speed = walkSpeed_NavMesh + 2;
			isPlayingRun = true;
		}
		else if (walkName == "zombi_run_fast")
		{
			agent.speed = walkSpeed_NavMesh + 4;
			isPlayingRun = true;
		}
		else
		{
			agent.speed = walkSpeed_NavMesh;
			isPlayingWalk = true;
		}
		// This can run after Update stopped the agent for the help, so it stands still here too.
		if (PlayerPrefs.GetInt(GameEnums.ShownGameHelp) == 0)
			agent.speed = 0;
		agent.SetDestination(target.transform.position);

		// Special zombies keep their clip's default playback speed.
		if (!gameObject.CompareTag("SpecialZombies"))
		{
			animation[walkName].normalizedSpeed = 0.9f;
		}

		animation.wrapMode = WrapMode.Loop;
		isPlayingAttack = false;
	}

	void StartWalking()
	{
		pauseAction = false;
		WalkNavMesh();
	}

	public virtual void ApplyDamage(float damage)
	{
		// Destroy(this) only takes effect at the end of the frame, so this guard stops a second
		// hit in the same frame from counting the kill twice.
		if (isDead) return;
		
		hitPoints -= damage;
		if (hitPoints <= 0)
		{
			GameStateHandler.SharedInstance._targetForToshow.Remove(gameObject);
			//  Play Death Animation
			isDead = true;
			audioSource.clip = dieSounds[Random.Range(0, dieSounds.Length)];
			audioSource.loop = false;
			audioSource.volume = 1;
			audioSource.Play();

			//  Disable All Behaviours of Monster when Death
			agent.speed = 0; // STOP
			// The collider is removed so the body no longer takes hits.
			Destroy(collider); // STOP
			agent.enabled = false;// STOP
			
			int animationIndex = 0;
			if(gameObject.CompareTag("SpecialZombies")){
				pointController.reward = 200;
				gameStateHandler.specialZombiesKilled++;
			}
			else{
				pointController.reward = 100;
				gameStateHandler.noOfZombiesKilled++;
				animationIndex = Random.Range(0, deathAnimations.Length);
			}
			coinInstantiator.SetActive(true);
			animation.CrossFade(deathAnimations[animationIndex]);
			animation.wrapMode = WrapMode.Once;
			gameStateHandler.liveZombieCount--;
			// Only this component is removed; the GameObject stays so the death animation can
			// play.
			Destroy(this);
			
		}
	}
}
