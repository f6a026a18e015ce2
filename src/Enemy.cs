/*
 * Spawns one enemy ahead of the player at a random offset inside the configured bounds, launches
 * one missile on its first frame, and flies it toward negative z at the wave's speed.
 * Player-bullet hits subtract damage, and the first time hp reaches 0 or below the enemy scores,
 * explodes and switches to a falling, spinning descent. It is destroyed once it falls destroyZ
 * behind the player, or at once on touching the player.
 */
using System;
using UnityEngine;

public class Enemy : MonoBehaviour
{	
	float speed;
	float rotateSpeed;
	float destroyZ;
	float hp;
	
	public GameObject explosion;
	
	bool isGoingDown;
	
	public GameObject[] missile;
	
	AudioClip clip;
	AudioSource source;
	
	void Awake()
	{
		GameObject player = GameObject.Find("player");
	    	
		if(player != null)
		{
			// Only x and y are zeroed here; the random offset below adds the start distance to the
			// player's z.
			this.transform.position = new Vector3(0, 0, player.transform.position.z);
		}
		
		Vector3 deltaVector = new Vector3(UnityEngine.Random.Range(Config.getFloat(Config.AIRPLANE_LEFT_BOUND),Config.getFloat(Config.AIRPLANE_RIGHT_BOUND)),UnityEngine.Random.Range(Config.getFloat(Config.AIRPLANE_BOTTOM_BOUND),Config.getFloat(Config.AIRPLANE_TOP_BOUND)),Config.getFloat(Config.ENEMY_START_Z));
		
		this.transform.position += deltaVector;
			    	
		rotateSpeed = Config.getFloat(Config.ENEMY_ROTATE_SPEED);
		
	    destroyZ = Config.getFloat(Config.ENEMY_DESTROY_Z);
		
		hp = Config.getFloat(Config.ENEMY_HP);
		
		isGoingDown = false;
	}

	// Use this for initialization
	void Start ()
	{	
		FireMissile();
		
		speed = WaveManager.instance.GetEnemySpeed();
		
		clip = Resources.Load("Sound/EnemyHitBullet") as AudioClip;
		GameObject obj = new GameObject("sound");

       	obj.transform.parent = this.gameObject.transform;

		source = obj.AddComponent ("AudioSource") as AudioSource;
		source.clip = clip;
	}
	
	// Update is called once per frame
	void Update ()
	{		
		if(!isGoingDown)
		{
			this.transform.position += new Vector3(0, 0, -speed * Time.deltaTime);
			
			// If no player object exists, the enemy is never destroyed by distance.
			if(GameObject.Find("player") != null)
			{
				if(this.transform.position.z < GameObject.Find("player").transform.position.z - destroyZ)
				{					
					Destroy (this.gameObject);
				}
			}
		}
		else
		{			
			// Dropping the tag removes a falling enemy from the Enemy count that EnemyManager
			// waits on to end a wave.
			this.tag = "Untagged";
			this.transform.position += new Vector3(0, - speed * Time.deltaTime, -speed * Time.deltaTime);
			this.transform.Rotate(new Vector3(0,rotateSpeed * Time.deltaTime, 0));
			
			if(GameObject.Find("player") != null)
			{
				if(this.transform.position.z < GameObject.Find("player").transform.position.z - destroyZ)
				{					
					Destroy (this.gameObject);
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider collision)
    {
    	if(collision.gameObject.layer == 10) //Player bullet
    	{	
    		int damage = collision.gameObject.GetComponent<Bullet>().GetDamage();
			    		
    		hp -= damage;
    		
    		source.Play();
    		
    		// The isGoingDown check limits scoring, the death sound and the defeat count to once
    		// per enemy; later hits still lower hp and play the hit sound.
    		if(hp <= 0 && !isGoingDown)
    		{
    			SoundManager.instance.PlayDeath();

    			ScoreManager.instance.AddScore(Config.getFloat(Config.SCORE_ENEMY));
    			
    			Instantiate(explosion,transform.position,Quaternion.identity);
    			
    			GamePlayManager.instance.DefeatEnemy();
    			
    			isGoingDown = true;
    		}
    	}
		else if(collision.gameObject.layer == 9) //Player
    	{
    		// Touching the player counts as a defeat but adds no score.
    		SoundManager.instance.PlayDeath();

			GamePlayManager.instance.DefeatEnemy();
			
			Instantiate(explosion,transform.position,Quaternion.identity);
			Destroy(this.gameObject);
		}
    }
    
    void FireMissile()
    {
		GameObject obj = GameObject.Instantiate(missile[Mathf.FloorToInt(UnityEngine.Random.Range(0,missile.Length))]) as GameObject;
		
		obj.transform.position = this.transform.position;
		
		MissileControl control = obj.GetComponent<MissileControl>();
		
		control.moveSpeed = WaveManager.instance.GetMissileSpeed();
    }
}
