/*
 * Fires the player's guns. Each FireBullet call arms one pair of bullets, and Update releases it
 * once the fire-rate interval has passed, aiming both at whatever the crosshair ray hits on layer
 * 11 or 12. A separate cooldown fills the missile button's background and re-enables the button,
 * and FireMissile launches only when that cooldown is full. Start must run before Update, because
 * it looks up the crosshair, the button sprite and both audio sources.
 */
using System;
using UnityEngine;

public class BulletManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; GamePlayManager reads the shot and hit counts through it to compute
	/// accuracy.
	/// </summary>
	public static BulletManager instance;	
	
	public GameObject bullet;
	public GameObject[] missile;
	
	public UIButton missileButton;
	UISprite missileButtonBackground;
	
	GameObject crosshair;
	
	bool isFiring;
	float timer;
	float fireRate;
	
	float missileTimer;
	float missileTime;
	
	/// <summary>
	/// Counts two per bullet pair and one per missile.
	/// </summary>
	public int bulletShooted;
	public int hitBullet;
	
	public AudioClip fireBullet;
	public AudioClip fireMissile;
	
	AudioSource bulletSource;
	AudioSource missileSource;
	
	bool isSound;
	
	void Awake()
	{	
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		crosshair = GameObject.Find("crosshair");
		
		isFiring = false;
		fireRate = Config.getFloat(Config.AIRPLANE_FIRE_RATE);
		
		missileTime = WaveManager.instance.GetMissileTime();
		// Starting the timer full makes the first missile available at once.
		missileTimer = missileTime;
		
		timer = 0;
		bulletShooted = 0;
		
		missileButtonBackground = missileButton.transform.Find("Background").GetComponent<UISprite>();
		
		GameObject obj;
		obj = new GameObject("Player");
       	obj.transform.parent = this.gameObject.transform;
		bulletSource = obj.AddComponent ("AudioSource") as AudioSource;
		bulletSource.clip = fireBullet;
		
		obj = new GameObject("Player");
       	obj.transform.parent = this.gameObject.transform;
		missileSource = obj.AddComponent ("AudioSource") as AudioSource;
		missileSource.clip = fireMissile;
		
		// Sound is on when the stored value is 0, which is also what GetInt returns when the key
		// is absent.
		isSound = PlayerPrefs.GetInt("sound") == 0;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(isFiring)
		{			
			// With fireRate 5 a pair leaves every 0.2 s; the timer only advances while firing, so
			// it resumes from where it stopped.
			if(timer >= 1 / fireRate)
			{
				timer = 0;
				
				GameObject bull1,bull2;
				
				bull1 = GameObject.Instantiate(bullet) as GameObject;
				bull1.transform.position = this.transform.position + new Vector3(-4.5f,0,1);
				
				bull2 = GameObject.Instantiate(bullet) as GameObject;
				bull2.transform.position = this.transform.position + new Vector3(4.5f,0,1);
				
				// Clearing the flag means one FireBullet call arms one pair at most; without
				// another call, the next frame pauses the firing sound.
				isFiring = false;
				
				Vector3 screenPoint = Camera.main.WorldToScreenPoint(crosshair.transform.position + new Vector3(0,1.7f,0));
				
				Ray ray = Camera.main.ScreenPointToRay(screenPoint);
				RaycastHit raycastHit;
				
				Physics.Raycast(ray, out raycastHit);
				
				if(raycastHit.collider != null && raycastHit.collider.gameObject != null)
				{
					// A target position is set only for hits on layer 11 or 12; for any other hit,
					// or no hit, the bullets get none.
					if(raycastHit.collider.gameObject.layer == 11 || raycastHit.collider.gameObject.layer == 12)
					{				
						Vector3 targetPos = raycastHit.collider.transform.position;
				
						bull1.GetComponent<Bullet>().SetTargetPosition(targetPos);
						bull2.GetComponent<Bullet>().SetTargetPosition(targetPos);
					}
				}
				
				bulletShooted += 2;
			}
			
			timer += Time.deltaTime;
		}
		else
		{
			if(isSound)
			{
				bulletSource.Pause();
			}
		}
		
		missileTimer += Time.deltaTime;
		
		if(missileTimer >= missileTime)
		{
			missileButton.isEnabled = true;
			missileButtonBackground.fillAmount = 1;
		}
		else
		{
			// Example: with missileTime 13 and 6.5 s elapsed, the background is half filled.
			missileButtonBackground.fillAmount = missileTimer / missileTime;
		}
	}
	
	public void FireBullet()
	{
		if(!bulletSource.isPlaying && isSound)
		{
			bulletSource.Play();
		}
		
		isFiring = true;
	}
	
	public void FireMissile()
	{
		if(missileTimer < missileTime) return;
		
		// The int overload of Random.Range excludes its maximum, so any index from 0 to Length - 1
		// can be chosen; the side below is likewise -3 or +3.
		GameObject obj = GameObject.Instantiate(missile[Mathf.FloorToInt(UnityEngine.Random.Range(0,missile.Length))]) as GameObject;
		
		obj.transform.position = this.transform.position + new Vector3(Mathf.CeilToInt(UnityEngine.Random.Range(0,2)) == 1 ? -3 : 3, -1.5f, 0);

		obj.transform.rotation = Quaternion.identity;
		
		obj.layer = 10;
		
		MissileControl control = obj.GetComponent<MissileControl>();
		
		control.AutoTracking = true;
		control.targetTag = "Enemy";
		control.opposeBulletLayer = 12;
		control.moveSpeed = Config.getFloat(Config.MISSILE_SPEED);
		
		missileTimer = 0;
		missileButton.isEnabled = false;
		
		++bulletShooted;
		
		if(isSound)
		{
			missileSource.Play();
		}
	}
	
	public void BulletHitTarget()
	{
		++hitBullet;
	}
}
