using UnityEngine;

public class highscore : MonoBehaviour {

	// Use this for initialization
	public GUIText myGUIText;
	void Start ()
	{
		
		
		
		myGUIText.text = "score: " + static_variable.highscore;
		Debug.Log("HIghscore"); 
		
	}

    // Update is called once per frame
    void Update () 
	{
		// Refreshes every frame so a later high score change shows; Start uses lowercase "score".
		myGUIText.text = "Score: " + static_variable.highscore;
	}
}
