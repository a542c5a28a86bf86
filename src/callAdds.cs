/*
 * Turns one-shot PlayerPrefs integer flags into show and hide calls on the AdsManager singleton.
 * Other code raises a request by setting a key to 1. Every frame, this component checks each key
 * in a fixed order. For each raised key it resets the key to 0 and then makes that key's ad calls,
 * so each request is handled once.
 */
using UnityEngine;


public class callAdds : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// If several flags are raised in the same frame, they all run here in source order. That means
	/// a later block, such as "hideall", can undo what an earlier block showed.
	/// </summary>
	void Update () {

		if(PlayerPrefs.GetInt("start")==1)
		{
			PlayerPrefs.SetInt("start",0);
			print("ShowBannnerAtTop");
			AdsManager.Instance.showBanner();	
			AdsManager.Instance.showNative();


		}

		

		if(PlayerPrefs.GetInt("exit")==1)
		{
			PlayerPrefs.SetInt("exit",0);
			
			AdsManager.Instance.hideNative();
			AdsManager.Instance.hideBanner();
			AdsManager.Instance.showCSmartBanner();
			AdsManager.Instance.showRectangle();
			AdsManager.Instance.showUnityInterstital();

		}
		// This block reverses the "exit" block's rectangle and smart-banner ads and brings back
		// the banner and native ads.
		if(PlayerPrefs.GetInt("exitno")==1)
		{
			PlayerPrefs.SetInt("exitno",0);
			AdsManager.Instance.hideRectangle();
			AdsManager.Instance.hideCSmartBanner();
			AdsManager.Instance.showBanner();	
			AdsManager.Instance.showNative();
			
		}

		if(PlayerPrefs.GetInt("playbtn")==1)
		{
			PlayerPrefs.SetInt("playbtn",0);
			
			AdsManager.Instance.hideBanner();
			AdsManager.Instance.hideNative();
			
		}

		if(PlayerPrefs.GetInt("stors")==1)
		{
			PlayerPrefs.SetInt("stors",0);
			AdsManager.Instance.hideBanner();
			AdsManager.Instance.hideNative();

			AdsManager.Instance.showCSmartBanner();
			
		}

		if(PlayerPrefs.GetInt("storback")==1)
		{
			PlayerPrefs.SetInt("storback",0);			
			AdsManager.Instance.hideCSmartBanner();	
		}
		
		if(PlayerPrefs.GetInt("loadnext")==1)
		{
			PlayerPrefs.SetInt("loadnext",0);
			AdsManager.Instance.showRectangle();
			AdsManager.Instance.ShowInterstitail();
		}

		if(PlayerPrefs.GetInt("gameplay")==1)
		{
			PlayerPrefs.SetInt("gameplay",0);
			
			AdsManager.Instance.showUnityInterstital();
			AdsManager.Instance.showRectangle();
			
			AdsManager.Instance.showCSmartBanner();	
		}

		if(PlayerPrefs.GetInt("hideall")==1)
		{
			PlayerPrefs.SetInt("hideall",0);			
			AdsManager.Instance.hideNative();
			AdsManager.Instance.hideRectangle();
			AdsManager.Instance.hideCSmartBanner();
			AdsManager.Instance.hideBanner();
		}


		if(PlayerPrefs.GetInt("help")==1)
		{
			PlayerPrefs.SetInt("help",0);

			AdsManager.Instance.hideNative();
			AdsManager.Instance.hideBanner();
			AdsManager.Instance.ShowInterstitail();
		}
		// This block shows the native ad and banner that the "help" block hid, then shows another
		// interstitial.
		if(PlayerPrefs.GetInt("helpb")==1)
		{
			PlayerPrefs.SetInt("helpb",0);

			AdsManager.Instance.showNative();
			AdsManager.Instance.showBanner();	
			AdsManager.Instance.ShowInterstitail();

			print("when help button pressed");
		}

		
		}
}
