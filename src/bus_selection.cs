/*
 * Clicking a bus choice plays the click sound, moves the camera by bus_no, sets which arrow shows,
 * records the choice in static_variable.check_selection and turns both lights on two seconds
 * later.
 */
using UnityEngine;

public class bus_selection : MonoBehaviour
{


	
	public GameObject camera;
	public int bus_no;
	public GameObject light1;
	public GameObject lights2;
	public AudioClip click_sound;

	public GameObject right_arrow;
	public GameObject left_arrow;
	// Use this for initialization
	void Start ()
	{

	
	}

	void Update ()
	{


	}

	void OnMouseDown ()
	{
		GetComponent<AudioSource>().PlayOneShot(click_sound);
		// Only 1 and 2 pick an animation; any other bus_no plays none and leaves the arrows alone,
		// but is still stored below.
		if (bus_no == 2)
		{
			camera.GetComponent<Animation> ().Play ("back_from_left_side");

			right_arrow.SetActive(false);
			left_arrow.SetActive(true);


		}

		if (bus_no == 1)
		{
			camera.GetComponent<Animation> ().Play ("back");

			right_arrow.SetActive(true);
			left_arrow.SetActive(false);


		}

		// The choice is stored in the shared static so that other scripts can read it.
		static_variable.check_selection = bus_no;
		Invoke ("lightsOn", 2f);

		
	}
	
	void lightsOn()
	{
		light1.SetActive(true);
		lights2.SetActive(true);
	}
}
