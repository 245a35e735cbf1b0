/*
 * Clicking plays the camera's blue_metro_focus animation and swaps which arrow shows. After 0.6 s,
 * lightsOn plays the light sound, turns the four blue lights on and turns the four red lights off.
 */
using UnityEngine;

public class leftArrow : MonoBehaviour
{

	// Use this for initialization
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
	
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnMouseDown ()
	{
		camera.GetComponent<Animation> ().Play ("blue_metro_focus");
		rightarrow.SetActive (true);
		leftarrow.SetActive (false);
		// The delay lets the camera turn before the lights change.
		Invoke ("lightsOn", 0.6f);
	}
	void lightsOn ()
	{
		GetComponent<AudioSource>().PlayOneShot(lights_sound);
		blue_headlight1.SetActive (true);
		blue_headlight2.SetActive (true);
		blue_spotlight1.SetActive (true);
		blue_spotlight2.SetActive (true);
		
		red_headlight1.SetActive (false);
		red_headlight2.SetActive (false);
		red_spotlight1.SetActive (false);
		red_spotlight2.SetActive (false);
	}
}
