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
		// Play Games first, then the sign-in reports the saved "High Score" and opens the board.
		LeaderBordTest.InitializeBoard();
		LeaderBordTest.LogIn();
	}
}
