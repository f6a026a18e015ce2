using UnityEngine;

/// <summary>
/// Missile flight: along its heading at moveSpeed, turning each frame to the nearest active
/// targetTag object when AutoTracking. It is destroyed after MissileLifeTime seconds, or when it
/// touches a targetTag object or an object on opposeBulletLayer.
/// </summary>
public class MissileControl : MonoBehaviour
{
	public bool AutoTracking;
	public string targetTag;
	public int opposeBulletLayer;
	public float moveSpeed;

	float timer;
	bool isHit;

	void Update ()
	{
		if (AutoTracking)
		{
			GameObject nearest = null;
			foreach (GameObject target in GameObject.FindGameObjectsWithTag(targetTag))
			{
				if (nearest == null || (target.transform.position - transform.position).magnitude < (nearest.transform.position - transform.position).magnitude)
				{
					nearest = target;
				}
			}
			if (nearest != null)
			{
				transform.rotation = Quaternion.LookRotation(nearest.transform.position - transform.position);
			}
		}

		transform.position += transform.forward * moveSpeed * Time.deltaTime;

		timer += Time.deltaTime;
		if (timer > Config.getFloat(Config.MISSILE_LIFE_TIME))
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter (Collider collision)
	{
		// Both bullets of a pair may touch it in the same frame; it counts once.
		if (!isHit && (collision.gameObject.tag == targetTag || collision.gameObject.layer == opposeBulletLayer))
		{
			isHit = true;
			// Layer 10 is player fire, so this is an enemy missile shot down.
			if (collision.gameObject.layer == 10)
			{
				ScoreManager.instance.AddScore(Config.getFloat(Config.SCORE_ENEMY_MISSILE));
			}
			Destroy(gameObject);
		}
	}
}
