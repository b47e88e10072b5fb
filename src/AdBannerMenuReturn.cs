/*
 * Shows an AdMob banner at the bottom centre when the object wakes, and loads scene 0 when Escape
 * (the Android back key) is pressed.
 */
using UnityEngine;

[System.Serializable]
public class AdBannerMenuReturn : MonoBehaviour
{
	public void Awake ()
	{
			AdMobAndroid.init( "YOUR_ADMOB_AD_UNIT_ID");
            AdMobAndroid.createBanner (AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
	}

	public void Update () 
	{
	
	
        if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel(0);
		}
	}
}
