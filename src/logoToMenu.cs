/*
 * Loads the menu scene once, three seconds after start.
 */
using UnityEngine;

public class logoToMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		InvokeRepeating("menu_load",3,3);
	}
	
	void menu_load()
  {
		 Application.LoadLevel("menu");
		 // Cancelling stops the repeat, so the load happens only once.
		 CancelInvoke("menu_load");
  }
	
}
