/*
 * Clicking plays the click sound and loads the metro_scene level.
 */
using UnityEngine;

public class play : MonoBehaviour
{
	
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
		Application.LoadLevel("metro_scene");
		
}
}
