/*
 * Moves a non-missile shot each frame, straight along +z or along a velocity set by
 * SetTargetPosition, and destroys it after 3 seconds or when it hits layer 11.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	public bool isMissile = true;

	private float timer;
	private int damage;
	private Vector3 speed;
	
	void Start ()
	{
		timer = 0f;
		if (!isMissile)
		{
			// Damage is read in Start, so GetDamage returns 0 before then.
			damage = Config.getInt(Config.BULLET_DAMAGE);
		}
		else
		{
			damage = Config.getInt(Config.MISSILE_DAMAGE);
		}
	}
	
	void Update ()
	{
		if (!isMissile)
		{
			if (speed == Vector3.zero)
			{
				transform.position += new Vector3(0f, 0f, Config.getFloat(Config.BULLET_SPEED)) * Time.deltaTime;
			}
			else
			{
				transform.position += speed * Time.deltaTime;
			}
			timer += Time.deltaTime;
			if (timer > 3f)
			{
				Destroy(gameObject);
			}
		}
	}

	void OnTriggerEnter (Collider collision)
	{
		if (!isMissile && collision.gameObject.layer == 11)
		{
			BulletManager.instance.BulletHitTarget();
			Destroy(gameObject);
		}
	}

	public int GetDamage ()
	{
		return damage;
	}

	public void SetTargetPosition (Vector3 targetPosition)
	{
		// Aims from the current position, so the bullet must already be placed; a non-zero speed
		// then replaces the straight +z path.
		speed = (targetPosition - transform.position).normalized * Config.getFloat(Config.BULLET_SPEED);
	}
}
