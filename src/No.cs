/*
 * Clicking plays the click sound, starts the camera's quit_retriving animation and turns both
 * lights back on at once.
 */
using UnityEngine;

public class No : MonoBehaviour
{


	public GameObject camera;
	public GameObject light1;
	public GameObject light2;
	
	public AudioClip click_sound;		

	void Start ()
	{	

	
	}

	void Update ()
	{

	}

	void OnMouseDown ()
	{
		
		GetComponent<AudioSource>().PlayOneShot(click_sound);
		camera.GetComponent<Animation> ().Play ("quit_retriving");
		light1.SetActive (true);
		light2.SetActive (true);

		
}
}
