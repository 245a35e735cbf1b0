/*
 * Share button backed by the Facebook SDK. Awake starts FB.Init with SetInit as its callback. A
 * press swaps to the pressed sprite, requests login if the player is not logged in, and posts a
 * feed story. LogCallback logs the response and loads the menu scene. onBragClicked posts the same
 * story.
 */
using UnityEngine;

public class fb_share_buton  : MonoBehaviour {
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	public Sprite again_onclick;
	public Sprite again_withoutclick;
	/// <summary>
	/// Awake runs before Start, so the SDK starts initializing as soon as the object loads.
	/// </summary>
	void Awake()
	{
		Debug.Log ("awake called");
		
		FB.Init(SetInit, null);
	}
	
	void SetInit()
	{
		Util.Log("SetInit");

		if(FB.IsLoggedIn)
		{
			Util.Log("Already logged in");
			OnLoggedIn();
		}
	}

	void OnMouseUp()
	{

		// Releasing the press restores the normal sprite.
		gameObject.GetComponent<SpriteRenderer>().sprite=again_withoutclick;
	}
	void OnMouseDown()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite=again_onclick;
		
				// Login is only requested here, and Feed is called straight after. The challenge
				// parameter uses the user id only if login has already completed, and "guest"
				// otherwise.
				if(!FB.IsLoggedIn)

		{
			FB.Login("email,publish_actions", null);

		Util.Log("onShareClicked");
		FB.Feed(
			link: "http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
			picture: "http://www.friendsmash.com/images/logo_large.jpg",
			
			linkName: " My METRO BUS \n Score:  \n Can You beat me!",
			linkCaption: "I just smashed  friends! Can you beat it?",  
			callback: LogCallback
			
			);
		}

		else
		{
			
			Util.Log("onShareClicked");
			FB.Feed(
				link: "http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
				picture: "http://www.friendsmash.com/images/logo_large.jpg",
				
				linkName: " My METRO BUS \n Score:  \n Can You beat me!",
				linkCaption: "I just smashed  friends! Can you beat it?",  
				callback: LogCallback
				
				);
		}
	}

	void onBragClicked()
	{
		Util.Log("onBragClicked");
		FB.Feed(
			link: "http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
			picture: "http://www.friendsmash.com/images/logo_large.jpg",
			
			linkName: " My METRO BUS \n Score:  \n Can You beat me!",
			linkCaption: "I just smashed  friends! Can you beat it?",  
			callback: LogCallback
			
			);
	}
	
	/// <summary>
	/// Any feed result, posted or not, ends up in the menu scene.
	/// </summary>
	void LogCallback(FBResult response)
	{


		Debug.Log(response.Text);
		Application.LoadLevel("menu");
	}
	
	/// <summary>
	/// Logs the login result and calls OnLoggedIn when the player is now logged in.
	/// </summary>
	void LoginCallback(FBResult result)
	{
		Util.Log("LoginCallback");
		
		if(FB.IsLoggedIn)
		{
			OnLoggedIn();
		}
		else
		{
			Debug.Log("User cancelled login");
		}
	}
	
	void OnLoggedIn()
	{
		Util.Log("Logged in. ID: " + FB.UserId);
	}


	void AuthCallback(FBResult result)
	{
		if(FB.IsLoggedIn)
		{
			Debug.Log(FB.UserId);
		}
		else
		{
			Debug.Log("User cancelled login");
		}

	}


}
