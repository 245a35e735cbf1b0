using UnityEngine;

public class first_rout_training_handler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// Saved so the route tutorial is marked as seen across sessions.
		PlayerPrefs.SetInt("first_route",1);
		static_variable.boost=1;
		static_variable.bus_speed=1;
		static_variable.if_pause=false;
		// Resumes the run at base speed and boost.
		static_variable.car_route_translation_control=1;
		
		mission_texture.SetActive(false);
		thumb.SetActive(true);
	}
	
	public GameObject mission_texture;
	public GameObject thumb;
}
