using UnityEngine;

public class playing_sound : MonoBehaviour {

	// Use this for initialization
	public AudioClip trance_music;	
	public AudioClip bus_brake;	
	
	public static bool muting=false;
	/// <summary>
	/// The brake sound plays at once; the music starts 7 s later.
	/// </summary>
	void Start () 
	{
		GetComponent<AudioSource>().PlayOneShot(bus_brake);
		Invoke("brake_sound",1.5f);
		
		Invoke("play_sound",7);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void brake_sound()
	{
		
	}
	
	void play_sound()
	{
		GetComponent<AudioSource>().Play();
	}
}
