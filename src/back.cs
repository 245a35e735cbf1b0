/*
 * Clicking plays the click sound and the camera's back animation, then lightsOn turns both lights
 * on two seconds later.
 */
using UnityEngine;

public class back : MonoBehaviour
{


	
	public GameObject camera;
	public GameObject light1;
	public GameObject lights2;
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
		camera.GetComponent<Animation> ().Play ("back");
		// The two-second delay lets the back animation run before the lights return.
		Invoke("lightsOn",2f);

		
	}
	
	void lightsOn()
	{
		light1.SetActive(true);
		lights2.SetActive(true);
	}
}
