using UnityEngine;

/// <summary>
/// Empty component; attaching it has no effect at runtime.
/// </summary>
public class CameraFollow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
