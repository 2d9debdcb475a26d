using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Wave tables of the three arenas and the counters of the wave being played. Once the kills
/// reach the wave's targets it declares the wave won and slides in the wave complete panel.
/// </summary>
public class GameStateHandler : MonoBehaviour {

	// Zombies to kill in each wave, and special zombies to kill, per arena.
	private int[] scene1Waves = { 3, 5, 7 };
	private int[] scene1SpecialZombieWaves = { 0, 1, 1 };
	private int[] scene2Waves = { 5, 7, 9 };
	private int[] scene2SpecialZombieWaves = { 1, 1, 2 };
	private int[] scene3Waves = { 6, 8, 10 };
	private int[] scene3SpecialZombieWaves = { 1, 2, 2 };

	public int liveZombieCount = 0;
	public int noOfZombiesKilled = 0;
	public int specialZombiesKilled = 0;
	public int headShots = 0;
	public List<GameObject> _targetForToshow = new List<GameObject>();
	public int moneyInTheBank;

	public bool PlayerWin = false;
	public bool LevelFailed = false;

	private WaveComplete waveComplete;
	// The arenas, in the order of the wave tables and the wave keys.
	private string[] arenas = { "LevelCity", "LevelStadium", "LevelDesert" };
	private string[] waveKeys = { GameEnums.currentWaveNoScene1, GameEnums.currentWaveNoScene2, GameEnums.currentWaveNoScene3 };

	static GameStateHandler _instance = null;
	public static GameStateHandler SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameStateHandler)) as GameStateHandler;
			}
			return _instance;
		}
	}

	void Start () {
		moneyInTheBank = PlayerPrefs.GetInt(GameEnums.moneyInTheBank);
		// Only the arenas have a wave complete panel; elsewhere no wave is played.
		waveComplete = FindObjectOfType(typeof(WaveComplete)) as WaveComplete;
	}

	void Update () {
		if(waveComplete == null || PlayerWin || LevelFailed) return;

		int arena = System.Array.IndexOf(arenas, Application.loadedLevelName);
		int wave = GetCurrentWaveNo();
		int[][] waves = { scene1Waves, scene2Waves, scene3Waves };
		int[][] specialWaves = { scene1SpecialZombieWaves, scene2SpecialZombieWaves, scene3SpecialZombieWaves };
		if(noOfZombiesKilled >= waves[arena][wave - 1] && specialZombiesKilled >= specialWaves[arena][wave - 1])
		{
			PlayerWin = true;
			waveComplete.isWaveCompleteShown = true;
			LeanTweenManager.SharedInstance.setCurrentTween(LEANTWEEN_STATES.SHOW_WAVE_COMPLETE, false);
		}
	}

	public int[] GetScene1Waves () {
		return scene1Waves;
	}

	public int[] GetScene2Waves () {
		return scene2Waves;
	}

	public int[] GetScene3Waves () {
		return scene3Waves;
	}

	public int[] GetScene1SpecialZombieWaves () {
		return scene1SpecialZombieWaves;
	}

	public int[] GetScene2SpecialZombieWaves () {
		return scene2SpecialZombieWaves;
	}

	public int[] GetScene3SpecialZombieWaves () {
		return scene3SpecialZombieWaves;
	}

	/// <summary>
	/// The wave being played in this arena (1-based), or 0 outside the arenas.
	/// </summary>
	public int GetCurrentWaveNo () {
		int arena = System.Array.IndexOf(arenas, Application.loadedLevelName);
		return arena < 0 ? 0 : PlayerPrefs.GetInt(waveKeys[arena]);
	}
}
