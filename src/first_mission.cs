using UnityEngine;

public class first_mission : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Resets boost and speed to 1, unpauses and signals the mission handler.
	/// </summary>
	void OnMouseDown()
	{
		static_variable.boost=1;
		static_variable.bus_speed=1;
		static_variable.if_pause=false;
		static_variable.first_mission_handler=1;
		
		mission_texture.SetActive(false);
	}
	
	public GameObject mission_texture;
}
