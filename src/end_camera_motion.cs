/*
 * Eases this end camera toward a point offset from where it started. About a second after it
 * becomes active, it brings back the first camera, shows the scoring screen and switches itself
 * off.
 */
using UnityEngine;

public class end_camera_motion : MonoBehaviour 
{
	
	public Vector3 new_postion;
	public GameObject end_scoring_screen;
	
	public GameObject first_cam;
	
	// Use this for initialization
	void Start () 
	{
		new_postion = new Vector3(gameObject.transform.position.x - 327f, gameObject.transform.position.y + 187f, gameObject.transform.position.z - 100f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Invoke("cam_deactivating",1f);
		
		// Lerp with deltaTime moves a fraction of the remaining distance each frame, so the camera
		// slows as it nears the target.
		transform.position = Vector3.Lerp(gameObject.transform.position, new_postion, Time.deltaTime);
	}
	
	void cam_deactivating()
	{
		first_cam.SetActive(true);
		end_scoring_screen.SetActive(true);
		gameObject.SetActive(false);
	}
}
