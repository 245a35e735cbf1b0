using UnityEngine;

public class quit : MonoBehaviour
{

	// Use this for initialization
	public GameObject camera;
	public GameObject light1;
	public GameObject light2;
	public AudioClip click_sound;	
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
		// Quit animation with both lights turned off.
		camera.GetComponent<Animation> ().Play ("quit");
		light1.SetActive (false);
		light2.SetActive (false);
	}
}
