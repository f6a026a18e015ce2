using UnityEngine;

/// <summary>
/// Score is a float; the label shows its floor.
/// </summary>
public class ScoreManager : MonoBehaviour
{
	public static ScoreManager instance;
	
	public GameObject scoreText;
	
	UILabel scoreLabel;
	
	float score;
	
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		scoreLabel = scoreText.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The label is rewritten every frame, so AddScore needs no refresh call.
		scoreLabel.text = "" + Mathf.FloorToInt(score);
	}
	
	public void AddScore(float addedScore)
	{
		score += addedScore;
	}
	
	public float GetScore()
	{
		return score;
	}
}
