/*
 * Initializes Appodeal interstitials on start and counts launches in PlayerPrefs, sometimes
 * showing a rate prompt; Show and HandleAdClosed both load the Loading scene.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ReklamInterstitial : MonoBehaviour {

	private InterstitialAd reklamObjesi;

	void Start () {

		AppodealAds.Unity.Api.Appodeal.initialize("YOUR_APPODEAL_APP_KEY", AppodealAds.Unity.Api.Appodeal.INTERSTITIAL, true);
		AppodealAds.Unity.Api.Appodeal.setLogLevel(AppodealAds.Unity.Api.Appodeal.LogLevel.Debug);


		int sayac = PlayerPrefs.GetInt ("countHowManyTimes");
		// The prompt needs a count above 7, an even count, and a 1-in-3 roll, since
		// Random.Range(1,4) returns 1, 2 or 3; the count then resets to 0.
		if (sayac > 7 && sayac % 2 == 0 && Random.Range (1, 4) == 2) {
			RatePlugin.show ("com.MileRix.TruckSimulatorOffroad2");
			PlayerPrefs.SetInt ("countHowManyTimes", 0);
			sayac = 0;
		}
		sayac++;
			PlayerPrefs.SetInt ("countHowManyTimes", sayac);

	}

	void Show() {			
		AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
		Application.LoadLevel("Loading");
	}



	void Update()
	{
	
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		Application.LoadLevel("Loading");
	}


}
