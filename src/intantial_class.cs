/*
 * On start, subscribes to the interstitial's opened event when an instance exists, then asks for
 * an interstitial to show at once.
 */
using UnityEngine;

public class intantial_class : MonoBehaviour {
	void Start () {
		AdmobVNTIS_Interstitial interstitial = AdmobVNTIS_Interstitial._get();
		if (interstitial != null)
		{ 
			interstitial.OnAdOpened+= new AdmobVNTIS_Interstitial.listener(callThisMethodWhenAdOpened);
			
		}
		
		AdmobVNTIS_Interstitial._showInterstitialImmediately();		

	}
	void callThisMethodWhenAdOpened()
	{
		
	}
}
