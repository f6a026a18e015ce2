/*
 * Owns the current wave number and turns it, together with the static game mode, into spawn
 * parameters. AdvanceNewWave moves to the next wave and shows it, or ends the game after mapNumber
 * + 1 waves. Most getters look up a base value for waves 1 to 15 and multiply it by a per-mode
 * coefficient. Any other wave gives a base of 0, and an Undefined mode gives a coefficient of 0.
 * EnemyManager's Init calls AdvanceNewWave before reading the counts and delays, so they describe
 * the wave just entered.
 */
using UnityEngine;

public class WaveManager : MonoBehaviour 
{
	public static WaveManager instance;
	
	public UILabel waveText;
	
	/// <summary>
	/// Set only inside this class: zeroed in Awake and raised by AdvanceNewWave.
	/// </summary>
	public int currentWave{ get; private set;}
	
	void Awake()
	{	
		instance = this;
		currentWave = 0;
		// Pads to three digits: 7 shows as 007, 42 as 042, and 100 or more is left unpadded.
		waveText.text = ((currentWave < 100) ? "0" : "") + ((currentWave < 10) ? "0" : "") + currentWave;
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public bool AdvanceNewWave()
	{	
		currentWave += 1;
		
		//End game
		if(currentWave > (GamePlayManager.mapNumber + 1))
		{
			GUIBridge.instance.ShowEndGame();
			return false;
		}
		else
		{
			GUIBridge.instance.ShowWaveNumber();
			waveText.text = ((currentWave < 100) ? "0" : "") + ((currentWave < 10) ? "0" : "") + currentWave;
			return true;
		}
	}
	
	public int GetSubWaveCount()
	{
		float coeff = 0.0f;
		
		switch(GamePlayManager.mode)
		{
			case GamePlayManager.GameMode.Deluxe:
				coeff = 1.0f;
				break;
				
			case GamePlayManager.GameMode.Normal:
				coeff = 0.8f;
				break;
				
			case GamePlayManager.GameMode.Fun:
				coeff = 0.6f;
				break;
				
			case GamePlayManager.GameMode.Kid:
				coeff = 0.5f;
				break;
				
			case GamePlayManager.GameMode.Baby:
				coeff = 0.5f;
				break;
		}
		
		
		int result = 0;
		
		// The base rises by one per wave, from 5 at wave 1 to 18 at wave 14.
		switch (currentWave)
		{
		case 1:
			result = 5;
			break;
		case 2:
			result = 6;
			break;
		case 3:
			result = 7;
			break;
		case 4:
			result = 8;
			break;
		case 5:
			result = 9;
			break;
		case 6:
			result = 10;
			break;
		case 7:
			result = 11;
			break;
		case 8:
			result = 12;
			break;
		case 9:
			result = 13;
			break;
		case 10:
			result = 14;
			break;
		case 11:
			result = 15;
			break;
		case 12:
			result = 16;
			break;
		case 13:
			result = 17;
			break;
		case 14:
			result = 18;
			break;
		case 15:
			result = 100000000;
			break;
		}
		
		// Rounded up, so any nonzero product gives at least one sub-wave: wave 3 in Normal is 7 ×
		// 0.8 = 5.6, giving 6.
		return Mathf.CeilToInt(result * coeff);
	}
	
	public int GetEnemyCountInSubWave()
	{
		float coeff = 0.0f;
		
		switch(GamePlayManager.mode)
		{
			case GamePlayManager.GameMode.Deluxe:
				coeff = 1.0f;
				break;
			case GamePlayManager.GameMode.Normal:
				coeff = 0.8f;
				break;
			case GamePlayManager.GameMode.Fun:
				coeff = 0.8f;
				break;
			case GamePlayManager.GameMode.Kid:
				coeff = 0.6f;
				break;
			case GamePlayManager.GameMode.Baby:
				coeff = 0.6f;
				break;
		}
		
		int result = 0;
				
		// The base climbs from 1 enemy at wave 1 to 6 at wave 15.
		switch (currentWave)
		{
		case 1:
			result = 1;
			break;
		case 2:
			result = 2;
			break;
		case 3:
			result = 2;
			break;
		case 4:
			result = 3;
			break;
		case 5:
			result = 3;
			break;
		case 6:
			result = 3;
			break;
		case 7:
			result = 4;
			break;
		case 8:
			result = 4;
			break;
		case 9:
			result = 4;
			break;
		case 10:
			result = 5;
			break;
		case 11:
			result = 5;
			break;
		case 12:
			result = 5;
			break;
		case 13:
			result = 5;
			break;
		case 14:
			result = 5;
			break;
		case 15:
			result = 6;
			break;
		}
		
		// Wave 1 in Kid mode gives 1 × 0.6 = 0.6, rounded up to 1; wave 2 gives 1.2, rounded up to
		// 2.
		return Mathf.CeilToInt(result * coeff);
	}
	
	public float GetTimeBetweenSubWave()
	{
		float coeff = 0.0f;
		
		switch(GamePlayManager.mode)
		{
			case GamePlayManager.GameMode.Deluxe:
				coeff = 1.0f;
				break;
				
			case GamePlayManager.GameMode.Normal:
				coeff = 1.0f;
				break;
				
			case GamePlayManager.GameMode.Fun:
				coeff = 1.1f;
				break;
				
			case GamePlayManager.GameMode.Kid:
				coeff = 1.1f;
				break;
				
			case GamePlayManager.GameMode.Baby:
				coeff = 1.2f;
				break;
		}
		
		float result = 0.0f;
				
		switch (currentWave)
		{
		case 1:
			result = 4.0f;
			break;
		case 2:
			result = 4.0f;
			break;
		case 3:
			result = 4.0f;
			break;
		case 4:
			result = 3.5f;
			break;
		case 5:
			result = 3.5f;
			break;
		case 6:
			result = 3.0f;
			break;
		case 7:
			result = 3.0f;
			break;
		case 8:
			result = 2.5f;
			break;
		case 9:
			result = 2.5f;
			break;
		case 10:
			result = 2.0f;
			break;
		case 11:
			result = 2.0f;
			break;
		case 12:
			result = 1.5f;
			break;
		case 13:
			result = 1.5f;
			break;
		case 14:
			result = 1.0f;
			break;
		case 15:
			result = 1.0f;
			break;
		}
		
		// Seconds EnemyManager waits between sub-waves, not rounded: wave 4 in Baby mode gives 3.5
		// × 1.2 = 4.2 s.
		return result * coeff;
	}
	
	public float GetTimeBetweenEnemy()
	{
		float coeff = 0.0f;
		
		switch(GamePlayManager.mode)
		{
			case GamePlayManager.GameMode.Deluxe:
				coeff = 1.0f;
				break;
				
			case GamePlayManager.GameMode.Normal:
				coeff = 1.1f;
				break;
				
			case GamePlayManager.GameMode.Fun:
				coeff = 1.3f;
				break;
				
			case GamePlayManager.GameMode.Kid:
				coeff = 1.4f;
				break;
				
			case GamePlayManager.GameMode.Baby:
				coeff = 1.5f;
				break;
		}
		
		float result = 0.0f;
				
		switch (currentWave)
		{
		case 1:
			result = 1.0f;
			break;
		case 2:
			result = 1.0f;
			break;
		case 3:
			result = 1.0f;
			break;
		case 4:
			result = 1.0f;
			break;
		case 5:
			result = 0.9f;
			break;
		case 6:
			result = 0.8f;
			break;
		case 7:
			result = 0.8f;
			break;
		case 8:
			result = 0.7f;
			break;
		case 9:
			result = 0.7f;
			break;
		case 10:
			result = 0.6f;
			break;
		case 11:
			result = 0.6f;
			break;
		case 12:
			result = 0.6f;
			break;
		case 13:
			result = 0.5f;
			break;
		case 14:
			result = 0.5f;
			break;
		case 15:
			result = 0.5f;
			break;
		}
		
		// Seconds between spawns within a sub-wave: wave 10 in Fun mode gives 0.6 × 1.3 = 0.78 s.
		return result * coeff;
	}
	
	public float GetEnemySpeed()
	{
		float coeff = 0.0f;
		
		switch(GamePlayManager.mode)
		{
			case GamePlayManager.GameMode.Deluxe:
				coeff = 1.0f;
				break;
				
			case GamePlayManager.GameMode.Normal:
				coeff = 0.9f;
				break;
				
			case GamePlayManager.GameMode.Fun:
				coeff = 0.8f;
				break;
				
			case GamePlayManager.GameMode.Kid:
				coeff = 0.8f;
				break;
				
			case GamePlayManager.GameMode.Baby:
				coeff = 0.7f;
				break;
		}
		
		float result = 0.0f;
				
		switch (currentWave)
		{
		case 1:
			result = 50.0f;
			break;
		case 2:
			result = 50.0f;
			break;
		case 3:
			result = 50.0f;
			break;
		case 4:
			result = 60.0f;
			break;
		case 5:
			result = 60.0f;
			break;
		case 6:
			result = 60.0f;
			break;
		case 7:
			result = 70.0f;
			break;
		case 8:
			result = 70.0f;
			break;
		case 9:
			result = 80.0f;
			break;
		case 10:
			result = 80.0f;
			break;
		case 11:
			result = 80.0f;
			break;
		case 12:
			result = 90.0f;
			break;
		case 13:
			result = 100.0f;
			break;
		case 14:
			result = 110.0f;
			break;
		case 15:
			result = 110.0f;
			break;
		}
		
		// Enemy reads this in Start as its speed along z: wave 7 in Normal gives 70 × 0.9 = 63.
		return result * coeff;
	}
	
	public float GetMissileSpeed()
	{
		float coeff = 0.0f;
		
		switch (GamePlayManager.mode)
		{
			case GamePlayManager.GameMode.Deluxe:
				coeff = 1.0f;
				break;
				
			case GamePlayManager.GameMode.Normal:
				coeff = 0.9f;
				break;
				
			case GamePlayManager.GameMode.Fun:
				coeff = 0.8f;
				break;
				
			case GamePlayManager.GameMode.Kid:
				coeff = 0.8f;
				break;
				
			case GamePlayManager.GameMode.Baby:
				coeff = 0.7f;
				break;
		}
		
		float result = 0.0f;
				
		switch (currentWave)
		{
		case 1:
			result = 100.0f;
			break;
		case 2:
			result = 100.0f;
			break;
		case 3:
			result = 110.0f;
			break;
		case 4:
			result = 110.0f;
			break;
		case 5:
			result = 120.0f;
			break;
		case 6:
			result = 130.0f;
			break;
		case 7:
			result = 140.0f;
			break;
		case 8:
			result = 150.0f;
			break;
		case 9:
			result = 160.0f;
			break;
		case 10:
			result = 170.0f;
			break;
		case 11:
			result = 180.0f;
			break;
		case 12:
			result = 190.0f;
			break;
		case 13:
			result = 200.0f;
			break;
		case 14:
			result = 200.0f;
			break;
		case 15:
			result = 200.0f;
			break;
		}
		
		// Applied to each enemy's missile at launch: wave 5 in Baby gives 120 × 0.7 = 84.
		return result * coeff;
	}
	
	/// <summary>
	/// Returns the wave number for waves 1 to 15 and 0 otherwise. EnemyManager uses it as an
	/// exclusive upper bound on prefab indices.
	/// </summary>
	public int GetEnemyMaxType()
	{
		switch (currentWave)
		{
		case 1:
			return 1;
		case 2:
			return 2;
		case 3:
			return 3;
		case 4:
			return 4;
		case 5:
			return 5;
		case 6:
			return 6;
		case 7:
			return 7;
		case 8:
			return 8;
		case 9:
			return 9;
		case 10:
			return 10;
		case 11:
			return 11;
		case 12:
			return 12;
		case 13:
			return 13;
		case 14:
			return 14;
		case 15:
			return 15;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Depends on mode alone: 5 for Deluxe, rising by 2 per mode to 13 for Baby, and 1 when no mode
	/// matches.
	/// </summary>
	public int GetAirPlaneHP()
	{
		switch (GamePlayManager.mode)
		{
			case GamePlayManager.GameMode.Deluxe:
				return 5;
			case GamePlayManager.GameMode.Normal:
				return 7;
			case GamePlayManager.GameMode.Fun:
				return 9;
			case GamePlayManager.GameMode.Kid:
				return 11;
			case GamePlayManager.GameMode.Baby:
				return 13;
		}
		
		return 1;
	}
	
	/// <summary>
	/// Missile cooldown in seconds for BulletManager: 13 for Deluxe, falling by 2 per mode to 5 for
	/// Baby, and 1 when no mode matches.
	/// </summary>
	public int GetMissileTime()
	{
		switch (GamePlayManager.mode)
		{
			case GamePlayManager.GameMode.Deluxe:
				return 13;
			case GamePlayManager.GameMode.Normal:
				return 11;
			case GamePlayManager.GameMode.Fun:
				return 9;
			case GamePlayManager.GameMode.Kid:
				return 7;
			case GamePlayManager.GameMode.Baby:
				return 5;
		}
		
		return 1;
	}
}
