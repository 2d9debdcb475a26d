using UnityEngine;

/// <summary>
/// Instantiate the zombies.
/// </summary>
public class ZombieSpawner : MonoBehaviour {

    /// <summary>
    /// Both counts grow for the life of this spawner and are compared against the wave caps set in
    /// Start.
    /// </summary>
    int normalZombieCount = 0;
    int specialZombieCount = 0;
	
	/// <summary>
	/// Normal Zombies array.
	/// </summary>
	public GameObject[] zombies;
	
	/// <summary>
	/// Special Zombies array.
	/// </summary>
	public GameObject[] specialZombies;
	
	/// <summary>
	/// Time duration for normal Zombie intantiation.
	/// </summary>
	public float delayToSpawn_NormalZombies;
	
	/// <summary>
	/// Time duration for special Zombie intantiation.
	/// </summary>
	public float delayToSpawn_SpecialZombies;
	
	//Time Tracking for normal Zombie intantiation.
	private float timeTrack_NormalZombies;
	
	//Time Tracking for special Zombie intantiation.
	private float timeTrack_SpecialZombies;
	
	//Spawnpoints in the scene from which zombies are getting instantiated.
    private GameObject[] spawnPoints = null;
	private bool stopInstanbtiatingSpecialZombies =false;
	private int index =0;
	
	//maximum no of Special Zombies
	private int maxSpecialZombies = 0;
	
	//maximum no of Zombies
	private int maxNormalZombies = 0;
	
	//keeping current wave no so that 
	//we can pick defined no of normal and special zombies from GameStateHandler
	int currentWave;
	int indexForSpecialZombies = 0;
	int zombieCountOffset;
	bool pauseInstantiatingZombies = false;
	
	/// <summary>
	/// Unity Start method.
	/// </summary>
	void Start () 
    {

		// currentWave is 1-based. A stored value of 0 or one past the array length makes these
		// lookups throw.
		if(Application.loadedLevelName == "LevelCity")
		{
		  currentWave = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene1);
		  indexForSpecialZombies = GameStateHandler.SharedInstance.GetCurrentWaveNo();
          maxSpecialZombies = GameStateHandler.SharedInstance.GetScene1SpecialZombieWaves()[currentWave-1];
          maxNormalZombies = GameStateHandler.SharedInstance.GetScene1Waves()[currentWave-1];
		}
		else if(Application.loadedLevelName == "LevelDesert")
		{
		  currentWave = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene3);
		  indexForSpecialZombies = GameStateHandler.SharedInstance.GetCurrentWaveNo();
            maxSpecialZombies = GameStateHandler.SharedInstance.GetScene3SpecialZombieWaves()[currentWave-1];
            maxNormalZombies = GameStateHandler.SharedInstance.GetScene3Waves()[currentWave-1];
		}
		else if(Application.loadedLevelName == "LevelStadium")
		{
		  currentWave = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene2);
          indexForSpecialZombies = GameStateHandler.SharedInstance.GetCurrentWaveNo();
          maxSpecialZombies = GameStateHandler.SharedInstance.GetScene2SpecialZombieWaves()[currentWave-1];
          maxNormalZombies = GameStateHandler.SharedInstance.GetScene2Waves()[currentWave-1];
		}
		  
		//Setting Zombie count offset based on wave no
		if(currentWave < 5)
		  {
            //Offset is random between 1 to 4 zombies
			zombieCountOffset = Random.Range(1,5);
		  }
		else if(currentWave >=5 && currentWave <10)
		  {
			//Offset is random between 3 to 7 zombies
            zombieCountOffset = Random.Range(3,8);
		  }
		else if(currentWave >=10 && currentWave <20)
		  {
			//Offset is random between 6 to 9 zombies
            zombieCountOffset = Random.Range(6,10);
		  }
		else if(currentWave >=20 && currentWave <40)
		  {
			//Offset is random between 10 to 19 zombies
            zombieCountOffset = Random.Range(10,20);
		  }
		else
		  {
			//Offset is random between 15 to 49 zombies
            zombieCountOffset = Random.Range(15,50);
		  }
		
	    //Track current time.
		timeTrack_NormalZombies = Time.time;
		// Both timers start here, so the first spawn of each kind waits a full delay.
		timeTrack_SpecialZombies = Time.time;
		
		//Finding the spawn points by tag.
	    spawnPoints = GameObject.FindGameObjectsWithTag("Spawn_Points");
	}
	
	/// <summary>
	/// Unity Update method.
	/// </summary>
	void Update () {
	
	// With 3 or more zombies alive, neither kind spawns until the count drops.
	if(GameStateHandler.SharedInstance.liveZombieCount >=3)
		{
	      pauseInstantiatingZombies = true;
		}
	else
		{
		  pauseInstantiatingZombies = false;
		}
		   //Checking the condition for whther desired no of zombies created? or exceeding delay time limit and instantiate
if( Time.time - timeTrack_NormalZombies > delayToSpawn_NormalZombies && maxNormalZombies+ zombieCountOffset >normalZombieCount && !pauseInstantiatingZombies)
        {
		  Debug.Log("GenerateZombie");
          GenerateZombie();
          timeTrack_NormalZombies = Time.time;
        }
		
		// One zombie a frame: a new one counts as alive only from its Start on the next frame.
		else if( Time.time - timeTrack_SpecialZombies > delayToSpawn_SpecialZombies && specialZombieCount < maxSpecialZombies && !pauseInstantiatingZombies)
        {
            GenerateSpecialZombie();
            timeTrack_SpecialZombies = Time.time;
        }
	
	}
	
	/// <summary>
	/// method for generating normal Zombie at randomly choosen spawn point
	//Attach randomly selected zombie from Zombie array at random spawn point
	/// </summary>
	private void GenerateZombie()
	{
	    // The prefab is random but the spawn point is taken in turn, and this index is shared with
	    // special zombies.
	    GameObject zombie = Instantiate(zombies[Random.Range(0, zombies.Length)],spawnPoints[index].transform.position, Quaternion.Euler(new Vector3(0,180,0))) as GameObject;
		
		index++;
	    CheckIndex();
		
		normalZombieCount++;
		
		// Only the first zombies added while the list holds fewer than 4 become targets.
		if(GameStateHandler.SharedInstance._targetForToshow.Count <4)
			{
				GameStateHandler.SharedInstance._targetForToshow.Add(zombie);

			}
	  print(GameStateHandler.SharedInstance._targetForToshow.Count);
	}
	
	/// <summary>
	/// method for generating special Zombies at randomly choosen spawn point
	//Attach randomly selected zombie from Special Zombie array at random spawn point
	/// </summary>
	private void GenerateSpecialZombie()
	{
	    if ((Time.time - timeTrack_SpecialZombies) > delayToSpawn_SpecialZombies)
        {
            Instantiate(specialZombies[Random.Range(0, specialZombies.Length)], spawnPoints[index].transform.position, Quaternion.identity);
			
			index++;
	        CheckIndex();
			
			specialZombieCount++;
			
        }
	}
	
		
	/// <summary>
	/// Checking the spawn point index so that to repeat the cycle.
	/// </summary>
	private void CheckIndex()
	{
		// Wraps the shared index so spawn points are used in a repeating cycle.
		if(index >= spawnPoints.Length)
			index = 0;
	}

}
