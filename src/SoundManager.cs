/*
 * Start loads four death sounds from Resources and gives each its own child AudioSource. PlayDeath
 * plays one of them at random unless the stored sound setting is 1.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	AudioClip[] clips;
	
	AudioSource[] sources;
	
	void Awake()
	{	
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		clips = new AudioClip[4];
		clips[0] = Resources.Load("Sound/Death1") as AudioClip;
		clips[1] = Resources.Load("Sound/Death2") as AudioClip;
		clips[2] = Resources.Load("Sound/Death3") as AudioClip;
		clips[3] = Resources.Load("Sound/Death4") as AudioClip;	
		
		sources = new AudioSource[clips.Length];
		
		for (int i=0; i<clips.Length; i++) 
		{
			GameObject obj = new GameObject("sound");
			obj.transform.parent = this.gameObject.transform;
			
			sources[i] = obj.AddComponent ("AudioSource") as AudioSource;
			sources[i].clip = clips[i];
		}
	}
	
	// Update is called once per frame
	void Update ()
	{	
	
	}
	
	public void PlayDeath()
	{
		if(PlayerPrefs.GetInt("sound") == 1)
			return;

		Debug.Log("Play Enemy Death");
		// The int overload of Random.Range excludes 4, so indices 0 to 3 match the four sources.
		sources[Mathf.FloorToInt(Random.Range(0,4))].Play();
	}
}
