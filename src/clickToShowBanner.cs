/*
 * Calls AdmobVNTIS._showBanner on every fixed physics step while the component is enabled.
 */
using UnityEngine;


public class clickToShowBanner : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	void FixedUpdate ()
	{
		AdmobVNTIS._showBanner ();
	}

	private void admob_add ()
	{
		AdmobVNTIS._showBanner ();

	}
}
