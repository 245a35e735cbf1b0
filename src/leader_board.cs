using UnityEngine;

public class leader_board : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnMouseDown()
	{
		// Submits high_score_total with an empty string as the second argument.
		LeaderBordTest.UpdateScoreOnard(static_variable.high_score_total, string.Empty);
	}
}
