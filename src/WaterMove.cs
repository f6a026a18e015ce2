using UnityEngine;

public class WaterMove : MonoBehaviour {

	public float speed = 10.0f;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves in local space toward -z at speed units per second, independent of frame rate.
		transform.Translate(new Vector3 (0, 0, - speed * Time.deltaTime));
	
	}
}
