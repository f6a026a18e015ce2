/*
 * Flies the player's plane. Each frame it moves the plane sideways and vertically by velocities
 * that Control builds from joystick input and friction bleeds off, pushes it forward along z,
 * makes the camera follow in z and roll with the plane's x offset, and adds score over time.
 * Trigger collisions subtract armor and end the game at zero. The static instance field, set in
 * Awake, is how input code reaches the live plane.
 */
using UnityEngine;

public class AirPlane : MonoBehaviour
{
	public static AirPlane instance;

	private float _speedX;
	private float _speedY;
	private int hp;
	private GameObject crosshairstatic;
	public UILabel armorText;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		hp = WaveManager.instance.GetAirPlaneHP();
		armorText.text = "" + hp;
		_speedX = 0f;
		_speedY = 0f;
		crosshairstatic = transform.Find("crosshairstatic").gameObject;
	}

	void Update ()
	{
		if (_speedX != 0f)
		{
			transform.position += new Vector3(_speedX, 0f, 0f) * Time.deltaTime;

			// Sign of the speed, +1 or -1, so friction always pulls toward zero. Example: speed
			// 10, friction 2 and a 0.1 s frame remove 2, leaving 8.
			int old_dir = Mathf.FloorToInt(_speedX / Mathf.Abs(_speedX));

			_speedX -= (old_dir * Mathf.Abs(_speedX*Config.getFloat(Config.AIRPLANE_FRICTION) * Time.deltaTime));

			int new_dir = Mathf.FloorToInt(_speedX / Mathf.Abs(_speedX));

			// A sign flip means friction overshot zero this frame (friction times deltaTime above
			// 1), so the speed is set to rest instead of reversing.
			if (old_dir != new_dir)
			{
				_speedX = 0f;
			}
		}

		if (_speedY != 0f)
		{
			transform.position += new Vector3(0f, _speedY, 0f) * Time.deltaTime;

			int old_dir = Mathf.FloorToInt(_speedY / Mathf.Abs(_speedY));

			_speedY -= (old_dir * Mathf.Abs(_speedY*Config.getFloat(Config.AIRPLANE_FRICTION) * Time.deltaTime));

			int new_dir = Mathf.FloorToInt(_speedY / Mathf.Abs(_speedY));

			if (old_dir != new_dir)
			{
				_speedY = 0f;
			}
		}

		// Auto forward
		transform.position += new Vector3(0f, 0f, Config.getFloat(Config.AIRPLANE_SPEED)) * Time.deltaTime;
		// The camera keeps the configured offset and follows only the plane's z.
		Camera.main.transform.position = new Vector3(Config.getFloat(Config.CAMERA_X),Config.getFloat(Config.CAMERA_Y),Config.getFloat(Config.CAMERA_Z))
										+ new Vector3(0f, 0f, transform.position.z);

		Quaternion quaternion = Quaternion.identity;
		// Roll scales with x over the right bound: at x equal to the bound the full configured
		// angle, at x 0 none.
		quaternion.eulerAngles = new Vector3(Config.getFloat(Config.CAMERA_ROTATION_X), Config.getFloat(Config.CAMERA_ROTATION_Y), Config.getFloat(Config.CAMERA_ROTATION_Z) * transform.position.x / Config.getFloat(Config.AIRPLANE_RIGHT_BOUND));
		Camera.main.transform.rotation = quaternion;

		quaternion.eulerAngles = new Vector3(270f - Config.getFloat(Config.AIRPLANE_ROTATION) * transform.position.x / Config.getFloat(Config.AIRPLANE_RIGHT_BOUND) , -90f, 90f);
		transform.rotation = quaternion;

		ScoreManager.instance.AddScore(Config.getFloat(Config.SCORE_PER_SEC) * Time.deltaTime);

		crosshairstatic.transform.position = new Vector3(0f, 0f, crosshairstatic.transform.position.z);
	}

	public void Control (float x, float y)
	{

		// An input push is accepted only while the plane is still inside the bound it points at;
		// otherwise it is ignored, though existing speed still carries and decays.
		if ((transform.position.x > Config.getFloat(Config.AIRPLANE_LEFT_BOUND) && x < 0f) ||
		    (transform.position.x < Config.getFloat(Config.AIRPLANE_RIGHT_BOUND) && x > 0f))
		{
			_speedX += x * Config.getFloat(Config.AIRPLANE_ACCEL) * Time.deltaTime;
		}

		if ((transform.position.y > Config.getFloat(Config.AIRPLANE_BOTTOM_BOUND) && y < 0f) ||
		    (transform.position.y < Config.getFloat(Config.AIRPLANE_TOP_BOUND) && y > 0f))
		{
			_speedY += y * Config.getFloat(Config.AIRPLANE_ACCEL) * Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.layer == 11)
		{
			// Layer 11 costs one point and layer 12 two; other layers leave hp unchanged but still
			// refresh the label.
			hp -= 1;
		}
		else if (collision.gameObject.layer == 12)
		{
			hp -= 2;
		}
		
		if (hp <= 0)
		{
			GamePlayManager.instance.GameOver();
			gameObject.SetActive(false);
		}
		armorText.text = "" + hp;
	}
}
