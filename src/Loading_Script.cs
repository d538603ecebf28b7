/*
 * Shows an interstitial and a top banner, then after three seconds of play time loads the scene
 * number held in MainMenu.Leveltoload.
 */
using UnityEngine;

public class Loading_Script : MonoBehaviour {
	float timer;
	// Use this for initialization
	void Start () {

		// Scenes before this may leave timeScale at 0, which would make the timer below never
		// fall.
		Time.timeScale = 1;
		timer = 3;

        admob.Admob.Instance().removeBanner("defaultBanner");

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
            admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
            admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        }

    }
	
	// Update is called once per frame
	void Update () {
	if(timer>0){
			timer-=Time.deltaTime;
		}
		if(timer <= 0){
			// Leveltoload must be set by the menu or General before this scene is entered; its
			// static default is 0.
			Application.LoadLevel(MainMenu.Leveltoload);
		}
	}
}
