/*
 * Tracks play time and enemy defeats. On GameOver it writes the final score, wave, kills, shots,
 * accuracy and seconds played into GUIBridge's static texts, then reloads scene 0 three seconds
 * later. mode and mapNumber are static, so they persist across scene loads, and an Undefined mode
 * becomes Deluxe.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
	public static GamePlayManager instance;
	
	public enum GameMode
	{
		Undefined = 0,
		Deluxe = 1,
		Normal = 2,
		Fun = 3,
		Kid = 4,
		Baby = 5
	}
	
	public static GameMode mode;
	
	public static int mapNumber;
	
	bool isGameOver;
	
	float timer;
	
	float timeSinceStart;
	
	int enemyDefeated;
		
	void Awake()
	{	
		instance = this;
		
		isGameOver = false;
		timer = 0;
		
		timeSinceStart = 0;
		enemyDefeated = 0;
		
		if(mode == GameMode.Undefined)
		{
			mode = GameMode.Deluxe;
		}
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{		
		timeSinceStart += Time.deltaTime;
		
		if(isGameOver)
		{
			timer += Time.deltaTime;
			if(timer >= 3)
			{
				Application.LoadLevel(0);
			}
		}
	}
	
	public void GameOver()
	{
		isGameOver = true;
		
		GUIBridge.NEXT_MENU = "GameOver";
		GUIBridge.ScoreText = "" + Mathf.FloorToInt(ScoreManager.instance.GetScore());
		GUIBridge.WaveText = "" + WaveManager.instance.currentWave;
		GUIBridge.EnemyKilledText = "" + enemyDefeated;
		GUIBridge.AmmoShootText = "" + BulletManager.instance.bulletShooted;
		if(BulletManager.instance.bulletShooted == 0)
		{
			GUIBridge.AccuracyText = "0 %";
		}
		else
		{
			// Integer percentage: 7 hits from 20 shots gives 700 / 20 = 35 %; the zero check above
			// prevents division by zero.
			GUIBridge.AccuracyText = "" + (BulletManager.instance.hitBullet * 100 / BulletManager.instance.bulletShooted) + " %";
		}
		
		GUIBridge.TimeText = "" + Mathf.FloorToInt(timeSinceStart);
	}
	
	public void DefeatEnemy()
	{
		enemyDefeated += 1;
	}
}
