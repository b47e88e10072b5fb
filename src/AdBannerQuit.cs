/*
 * Shows the same bottom-centre AdMob banner on wake, but quits the application when Escape (the
 * Android back key) is pressed.
 */
using UnityEngine;

[System.Serializable]
public class AdBannerQuit : MonoBehaviour
{
	public void Awake ()
	{
			AdMobAndroid.init( "YOUR_ADMOB_AD_UNIT_ID");
            AdMobAndroid.createBanner (AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
	}
	public void Update () 
	{
	
	
        if( Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}
}
