/*
 * Clicking plays the camera's cam animation and the click sound, shows the left arrow and turns
 * both scene lights off. After 1.6 s, lightsOn turns on both headlights and both spotlights.
 */
using UnityEngine;

public class select_metro_bus : MonoBehaviour
{


	
	public GameObject camera;
	public GameObject light1;
	public GameObject light2;

	public GameObject headlight1;
	public GameObject headlight2;
	public GameObject spotlight1;
	public GameObject spotlight2;
	public AudioClip click_sound;

	public GameObject left_arrow;
	// Use this for initialization
	void Start ()
	{

	
	}

	// Update is called once per frame
	void Update ()
	{
		

	}

	void OnMouseDown ()
	{
		camera.GetComponent<Animation> ().Play ("cam");
		GetComponent<AudioSource>().PlayOneShot(click_sound);

		left_arrow.SetActive(true);
		light1.SetActive (false);
		light2.SetActive (false);

		// The lights come on once the camera has had 1.6 s to move.
		Invoke ("lightsOn", 1.6f);

		
	}
	
	void lightsOn()
	{
		headlight1.SetActive(true);
		headlight2.SetActive(true);
		spotlight1.SetActive(true);
		spotlight2.SetActive(true);
	}
}
