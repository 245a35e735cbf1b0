using UnityEngine;

public class first_mission_handler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// State 1 shows the screen once then moves to 3 so it is not re-shown.
		if(static_variable.first_mission_handler==1)
		{
			first_mission_screen.SetActive(true);
			static_variable.first_mission_handler=3;
		}
		
		
		// Runs after the check above, so an unpaused game hides the screen in the same frame.
		if(static_variable.if_pause==false)
		{
			first_mission_screen.SetActive(false);
		}
		
	}
	
	public GameObject first_mission_screen;
}
