/*
 * Clicking plays the click sound and the camera's back_from_left_side animation; two seconds later
 * lightsOn turns both lights on and swaps the arrows.
 */
using UnityEngine;

public class back_from_left_side : MonoBehaviour
{


	
	public GameObject camera;
	public GameObject light1;
	public GameObject lights2;

	public GameObject right_arrow;
	public GameObject left_arrow;


	public AudioClip click_sound;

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
		GetComponent<AudioSource>().PlayOneShot(click_sound);
		camera.GetComponent<Animation> ().Play ("back_from_left_side");

		Invoke("lightsOn",2f);

		
	}
	
	void lightsOn()
	{
		light1.SetActive(true);
		lights2.SetActive(true);

		// After this move only the left arrow is offered, so the right arrow is hidden.
		right_arrow.SetActive(false);
		left_arrow.SetActive(true);
	}
}
