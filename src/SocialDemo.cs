using Reign;
using UnityEngine;

public class SocialDemo : MonoBehaviour
{
	// Allows for any object/script to access this script.
	public static SocialDemo singleton;
	private static ReignServices.CaptureScreenShotCallbackMethod screenShotCallback;
	
	// Initializes a singleton of this class, in case it isn't already set.
	// This should only be run once.
	// Reign.SocialManager.Init initializes Reign into the current project.
	public static SocialDemo Create ()
	{
		if (singleton == null) {
			GameObject socialDemoObject = new GameObject ();
			singleton = socialDemoObject.AddComponent<SocialDemo> ();
			socialDemoObject.name = "SocialDemo";
			Reign.SocialManager.Init (new Reign.SocialDesc ());
			DontDestroyOnLoad (singleton);
		}
		return singleton;
	}

	void Start ()
	{
	}
	
	public static void shareAndSendPic ()
	{
		if (screenShotCallback == null)
		{
			screenShotCallback = new ReignServices.CaptureScreenShotCallbackMethod (captureScreenShotCallback);
		}
		ReignServices.CaptureScreenShot (screenShotCallback);
	}
	
	public static void captureScreenShotCallback (byte[] data)
	{
		string url = string.Empty;
		#if UNITY_ANDROID
		url = "https://play.google.com/store/apps/details?id=com.velrinor.ninjamission";
		#else
		url = "artwork file name";
		#endif
		Reign.SocialManager.Share (data, "CarRunSC", "Playing this super fun game,Car Run. Try it: " + url, "Car Run", "Awesome Game", Reign.SocialShareDataTypes.Image_PNG);
	}

	void backClicked()
	{
		Application.LoadLevel ("MainDemo");
	}
	
	public static void shareGameText()
	{
		string url= string.Empty;
		#if UNITY_ANDROID
		url="https://play.google.com/store/apps/details?id=com.velrinor.ninjamission";
		#else
		url= "artwork file name";
		#endif
		byte[] image = null;
		Reign.SocialManager.Share(image, "CarRunSC", "Playing this super fun game,Car Run. Try it: "+url, "Car Run", "Awesome Game", Reign.SocialShareDataTypes.Image_PNG);
	}
	
}
