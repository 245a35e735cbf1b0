using UnityEngine;

public class shaking_object_trigger : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// The object appears at 1.1 s and is destroyed at 2.1 s, giving a one-second shake.
		Invoke ("shaking_cam", 1.1f);
		Invoke ("shaking_cam_destroy", 2.1f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void shaking_cam()
	{
		shaking_object.SetActive(true);
	}
	
	void shaking_cam_destroy()
	{
		Destroy(shaking_object);
	}
	
	public GameObject shaking_object;
}
