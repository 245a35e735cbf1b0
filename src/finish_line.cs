using UnityEngine;

public class finish_line : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		
		
		
		
		// The finish line renders only while the mission state equals this object's check_renderer
		// and increments are enabled.
		if(static_variable.mission_trigger==check_renderer && static_variable.mission_increment_check==true)
		{
			
			GetComponent<Renderer>().enabled=true;
		}
		
		else
		{
			GetComponent<Renderer>().enabled=false;
		}
	}
	
	public int check_renderer;
}
