using UnityEngine;
using UnityEngine.Advertisements;

public class AdvertisementTest : MonoBehaviour {

	public GameObject showadbut;
	// Use this for initialization
	void Awake () {
// Find matches by exact name and only finds active objects, so the button must be active and named
// this way when the scene loads.
showadbut=GameObject.Find("SHOWADBUTTON");
		// Initialize the Ads service:
		if (Advertisement.isSupported) {
		Advertisement.allowPrecache=true;
			Advertisement.Initialize("YOUR_GAME_ID", false);
		} else {
			Debug.Log("Platform not supported");
			// Unsupported platforms skip this menu entirely, so no ad call is ever made there.
			Application.LoadLevel("titlefree");
		}
	}
	
	public void SHOWADVERT () {
		// Check if it is possible to show the ad provider:
		if (Advertisement.isReady()) {
			// Hiding the button first stops a second press from starting another ad while this one
			// plays.
			showadbut.SetActive(false);
			// Show an ad from the default ad provider:
			ShowOptions options = new ShowOptions();
		

			// Pause the game while the ad is being shown:
		  options.pause = true;
		     
			// Create a method to run when the ad has finished showing. You can do this in one line using C#'s 
			// anonymous delegate feature which allows you to simply write the method in an inline fashion:
			options.resultCallback = delegate(ShowResult result)
			 {
			// Ad has finished playing - print info for debugging purposes:
			Debug.Log(result.ToString());
			   // load the title screen
			       CLICKBUTTON();
			 };
			// Actually tell the ad provider to show the prepared ad, and tell it to run
			// our method above when done.
			  Advertisement.Show(null,options);
		} else 
		{
		// With no ad ready, the player still reaches the title screen instead of being stuck on
		// this menu.
		CLICKBUTTON();
		}
	}
	
	public void CLICKBUTTON ()
	{
		// if not, just load next level directly
		Application.LoadLevel("titlefree");
	}
	void OnAdFinished(ShowResult result){
		// Ad has finished playing - print info for debugging purposes:
		Debug.Log(result.ToString());
		
		// load the title screen
		CLICKBUTTON();

		}
	}
