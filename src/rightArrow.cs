/*
 * Mirror of the left arrow: clicking plays red_metro_focus and swaps the arrows. After 0.6 s,
 * lightsOn plays the light sound, turns the four red lights on and turns the four blue lights off.
 */
using UnityEngine;

public class rightArrow : MonoBehaviour
{
	public GameObject camera;
	public GameObject rightarrow;
	public GameObject leftarrow;

	public GameObject red_headlight1;
	public GameObject red_headlight2;
	public GameObject red_spotlight1;
	public GameObject red_spotlight2;
	
	public GameObject blue_headlight1;
	public GameObject blue_headlight2;
	public GameObject blue_spotlight1;
	public GameObject blue_spotlight2;

	public AudioClip lights_sound;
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
		camera.GetComponent<Animation> ().Play ("red_metro_focus");
		leftarrow.SetActive (true);
		rightarrow.SetActive (false);

		// The delay gives the camera time to turn before the light swap.
		Invoke ("lightsOn", 0.6f);

		
	}

	void lightsOff ()
	{
	
	}

	void lightsOn ()
	{

		
		GetComponent<AudioSource>().PlayOneShot(lights_sound);
		blue_headlight1.SetActive (false);
		blue_headlight2.SetActive (false);
		blue_spotlight1.SetActive (false);
		blue_spotlight2.SetActive (false);

		
		red_headlight1.SetActive (true);
		red_headlight2.SetActive (true);
		red_spotlight1.SetActive (true);
		red_spotlight2.SetActive (true);
	}
}
