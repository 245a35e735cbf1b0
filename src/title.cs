/*
 * Reveals the title pieces and menu buttons in a staggered order. Each frame schedules the same
 * delays, so each piece appears that long after the first frame, from 1.5 s for Etro_bus to 4.5 s
 * for quit.
 */
using UnityEngine;

public class title : MonoBehaviour
{
	public GameObject Etro_bus;
	public GameObject d;
	public GameObject m;
	public GameObject play;
	public GameObject select_metro_bus;
	public GameObject quit;
	
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		
		Invoke ("etro_bus",1.5f);
		// The label and play reveals share 2.5 s, and M comes between them and select_metro_bus.
		Invoke ("label",2.5f);
		Invoke("M",3.3f);
		Invoke ("play_label",2.5f);
		Invoke ("select_metro_bus_label",3.5f);
		Invoke ("quit_label",4.5f);
		
	}
	
	
	void etro_bus()
	{
		Etro_bus.SetActive(true);
	}

	void label ()
	{
		d.SetActive(true);
	}
	
	void M()
	{
		m.SetActive(true);
	}


	void play_label ()
	{
		play.SetActive(true);
	}

	void select_metro_bus_label ()
	{
		
		select_metro_bus.SetActive(true);
	}


	void quit_label()
	{
		quit.SetActive(true);
	}
}
