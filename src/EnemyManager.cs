/*
 * Runs the wave flow as a per-frame state machine: a one-second start delay, then a five-second
 * pause before each wave, then sub-waves of enemies spawned one at a time. After that it waits
 * until no object tagged Enemy remains before starting the next wave. Init advances WaveManager's
 * wave and pulls all counts and delays from it. When that advance reports the game is over, the
 * pause ends by unlocking the next map and returning to the map screen.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
	public static EnemyManager instance;

	public enum State
	{	
		Initial = 0,
		StartWave = 1,
		SpawnEnemy = 2,
		BetweenEnemy = 3,
		BetweenSubWave = 4,
		EndWave = 5
	}

	public GameObject[] enemyList;
	
	int subWave;
	int currentSubWave;
	
	int enemyCount;
	int enemyCounter;
	
	float spawnTime;
	float spawnTimer;

	float subwaveTime;
	float subwaveTimer;

	float betweenWaveTime = 5.0f;
	float betweenWaveTimer;
	
	State state;
	
	bool gameContinue;
	
	public UILabel waveText;
	
	void Awake()
	{	
		instance = this;

		state = State.Initial;
		gameContinue = true;
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch(state)
		{
			case State.Initial:
				spawnTimer += Time.deltaTime;
				if(spawnTimer >= 1.0f)
				{
					spawnTimer = 0;
					state = State.StartWave;
					Init ();
				}
				break;
				
			case State.StartWave:
				betweenWaveTimer += Time.deltaTime;
				if(betweenWaveTimer >= betweenWaveTime)
				{
					if(!gameContinue)
					{
						int mapStart = PlayerPrefs.GetInt("MapStart");
						// The next map unlocks only when this map is the furthest one unlocked and
						// below 10.
						if(mapStart == GamePlayManager.mapNumber && mapStart < 10)
						{
							PlayerPrefs.SetInt("MapStart",GamePlayManager.mapNumber + 1);
						}
						
						GUIBridge.instance.GoToMap();
					}
					else
					{
						betweenWaveTimer = 0;
						state = State.SpawnEnemy;
					}
				}
				break;
				
			case State.SpawnEnemy:
				// Chooses among the first min(enemyList length, wave's max type) prefabs; wave 3
				// with 8 prefabs gives an index from 0 to 2.
				GameObject.Instantiate(enemyList[Mathf.FloorToInt(Random.Range(0,Mathf.Min(enemyList.Length,WaveManager.instance.GetEnemyMaxType())))]);
				enemyCounter += 1;
				
				state = State.BetweenEnemy;
				break;
			
			case State.BetweenEnemy:
				// The count is checked only after a spawn, so each sub-wave spawns at least one
				// enemy, and they are spaced spawnTime apart.
				if(enemyCounter >= enemyCount)
				{
					enemyCounter = 0;
					state = State.BetweenSubWave;
					currentSubWave += 1;
				}
				else
				{
					spawnTimer += Time.deltaTime;
					
					if(spawnTimer >= spawnTime)
					{
						state = State.SpawnEnemy;
						spawnTimer = 0;
					}
				}
				break;
				
			case State.BetweenSubWave:
				// currentSubWave starts at 1 and rises after each finished sub-wave, so with
				// subWave 5 the wave ends when it reaches 6.
				if(currentSubWave > subWave)
				{
					currentSubWave = 1;
					state = State.EndWave;
				}
				else
				{
					subwaveTimer += Time.deltaTime;
					
					if(subwaveTimer >= subwaveTime)
					{
						state = State.SpawnEnemy;
						subwaveTimer = 0;
					}
				}
				break;
				
			case State.EndWave:
				if(GameObject.FindGameObjectsWithTag("Enemy").Length == 0)
				{
					state = State.StartWave;
					Init ();
				}
				break;
		}
	}
	
	void Init()
	{
		gameContinue = WaveManager.instance.AdvanceNewWave();
		subWave = WaveManager.instance.GetSubWaveCount();
		currentSubWave = 1;

		enemyCount = WaveManager.instance.GetEnemyCountInSubWave();
		enemyCounter = 0;
		
		subwaveTime = WaveManager.instance.GetTimeBetweenSubWave();
		subwaveTimer = 0;

		spawnTime = WaveManager.instance.GetTimeBetweenEnemy();
		spawnTimer = 0;
	}
}
