/*
 * Drives the menu scene: it sets up every ad SDK, unlocks level buttons from PlayerPrefs flags
 * that General writes on completion, and starts levels. Level buttons store the scene to play in
 * Leveltoload (and for scene 1 also Levels_Script.levelNo) and then load scene 11, after which
 * Loading_Script reads Leveltoload. General.next decides whether the main panel or the level list
 * opens first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;
using System;


public class MainMenu : MonoBehaviour {
	
	public GameObject MainUi;
	public GameObject LevelsUI;
	public GameObject SettingsUI;
	public GameObject ControlsUI;
	public GameObject QuitUi;

	/// <summary>
	/// Static so it survives the load of scene 11, where Loading_Script reads it to choose the next
	/// scene.
	/// </summary>
	public static int Leveltoload;

    public Slider volume;

	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	public GameObject lock7;
	public GameObject lock8;
	public GameObject lock9;
	public GameObject lock10;
	public GameObject lock11;
	public GameObject lock12;
	public GameObject lock13;


    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
        // General.NextButton sets next, so returning after a finished level opens the level list
        // directly.
        if (General.next){
		MainUi.SetActive(false);
		LevelsUI.SetActive(true);
		}
		else{
		MainUi.SetActive(true);
		}
        // Resets the volume slider to full on each menu load; Update copies it to
        // AudioListener.volume every frame.
        volume.value = 1;
		AudioListener.pause = false;

		// All networks are started and preloaded here, so the ready checks in General and
		// Loading_Script depend on this scene having run first.
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");
		admob.Admob.Instance().loadInterstitial();

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.Fetch();

		StartAppWrapper.init();
		StartAppWrapper.loadAd();

		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();

		Vungle.init ("YOUR_VUNGLE_APP_ID", new string[] { "DEFAULT41708" }); 

		Vungle.loadAd("DEFAULT41708");

		StartAppWrapper.showSplash();

		admob.Admob.Instance().removeBanner("defaultBanner");
    }

	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			QuitUi.SetActive(true);
		}

        // Unlocked flags are only ever set to 1, so locks are just hidden, never shown again while
        // the scene is open.
        AudioListener.volume = volume.value;

		if(PlayerPrefs.GetInt("Level2")==1){
			lock2.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level3")==1){
			lock3.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level4")==1){
			lock4.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level5")==1){
			lock5.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level6")==1){
			lock6.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level7")==1){
			lock7.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level8")==1){
			lock8.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level9")==1){
			lock9.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level10")==1){
			lock10.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level11")==1){
			lock11.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level12")==1){
			lock12.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level13")==1){
			lock13.SetActive(false);
		}
	}
	/// <summary>
	/// Opening the level list shows a banner; LevelsBack removes it.
	/// </summary>
	public void MainButton(){
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "defaultBanner");
		MainUi.SetActive(false);
		LevelsUI.SetActive(true);
	}
	public void SettingsButton(){
		SettingsUI.SetActive(true);
	}
	public void RateUsButton(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trackbike");
	}
	public void MorebyusButton(){

		Application.OpenURL("https://play.google.com/store/apps/dev?id=1234567890123456789&hl=en");
	}

	public void PrivacyPolicyButton(){
		
		Application.OpenURL("https://privacy.example/privacy-policy/");
	}

	public void QuitYesbButton(){
		Application.Quit();
	}
	public void QuitNoButton(){
		QuitUi.SetActive(false);
	}
	/// <summary>
	/// Scene 1 levels are gated one behind another: this one needs "Level9" (finishing scene 9) and
	/// starts levelNo 1, and each next button needs the flag set by finishing the levelNo before
	/// it.
	/// </summary>
	public void Level09(){
		if(PlayerPrefs.GetInt("Level9") == 1){
			Levels_Script.levelNo=1;


				Leveltoload=1;
				Application.LoadLevel(11);
		}
    	}
	public void Level10(){
		if(PlayerPrefs.GetInt("Level10") == 1){
			Levels_Script.levelNo=2;
			Leveltoload=1;
			Application.LoadLevel(11);
		}
	}
	public void Level11(){
		if(PlayerPrefs.GetInt("Level11") == 1){
			Levels_Script.levelNo=3;
			Leveltoload=1;
			Application.LoadLevel(11);
		}
	}
	public void Level12(){
		if(PlayerPrefs.GetInt("Level12") == 1){
			Levels_Script.levelNo=4;
			Leveltoload=1;
			Application.LoadLevel(11);
		}
	}
	public void Level13(){
		if(PlayerPrefs.GetInt("Level13") == 1){
			Levels_Script.levelNo=5;
			Leveltoload=1;
			Application.LoadLevel(11);
		}
	}

	/// <summary>
	/// The first level is always open; each later button needs flag "Level"+n and plays scene n+1,
	/// e.g. Level2 needs "Level2" and plays scene 3.
	/// </summary>
	public void Level1(){
			Leveltoload=2;
			Application.LoadLevel(11);
	}
	public void Level2(){
		if(PlayerPrefs.GetInt("Level2") == 1){
			Leveltoload=3;
			Application.LoadLevel(11);
		}
	}
	public void Level3(){
		if(PlayerPrefs.GetInt("Level3") == 1){
			Leveltoload=4;
			Application.LoadLevel(11);
		}
	}
	public void Level4(){
		if(PlayerPrefs.GetInt("Level4") == 1){
			Leveltoload=5;
			Application.LoadLevel(11);
		}
	}
	public void Level5(){
		if(PlayerPrefs.GetInt("Level5") == 1){
			Leveltoload=6;
			Application.LoadLevel(11);
		}
	}
	public void Level6(){
		if(PlayerPrefs.GetInt("Level6") == 1){
			Leveltoload=7;
			Application.LoadLevel(11);
		}
	}
	public void Level7(){
		if(PlayerPrefs.GetInt("Level7") == 1){
			Leveltoload=8;
			Application.LoadLevel(11);
		}
	}
	public void Level8(){
		if(PlayerPrefs.GetInt("Level8") == 1){
			Leveltoload=9;
			Application.LoadLevel(11);
		}
	}

	public void SettingsBack(){
		SettingsUI.SetActive(false);
	}
	/// <summary>
	/// Returning to the main panel shows an AdMob interstitial if ready, else a StartApp ad.
	/// </summary>
	public void LevelsBack(){
		admob.Admob.Instance().removeBanner("defaultBanner");
		if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
		}
		else {
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
		}

		LevelsUI.SetActive(false);
		MainUi.SetActive(true);
	}


	/// <summary>
	/// Each control button sets RCC_Settings steering flags and loads scene 11, which proceeds to
	/// whatever Leveltoload holds.
	/// </summary>
	public void ButtonsControl(){
		RCC_Settings.Instance.useAccelerometerForSteering=false;
		RCC_Settings.Instance.useSteeringWheelForSteering=false;
		Application.LoadLevel(11);
	}
	public void SteeringsControls(){
		RCC_Settings.Instance.useAccelerometerForSteering=false;
		RCC_Settings.Instance.useSteeringWheelForSteering=true;
		Application.LoadLevel(11);
	}
	public void AccelerometerControls(){
		RCC_Settings.Instance.useAccelerometerForSteering=true;
		RCC_Settings.Instance.useSteeringWheelForSteering=false;
		Application.LoadLevel(11);
	}
	public void ControlsBack(){
		if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
		}
		else {
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
		}

		ControlsUI.SetActive(false);
	}
		/// <summary>
		/// Shows a Vungle ad if available, otherwise calls AppLovin without a ready check, then
		/// opens the quit prompt.
		/// </summary>
		public void QuitButtonFunction(){
		if(Vungle.isAdvertAvailable("DEFAULT41708")){
			Vungle.playAd("DEFAULT41708");
		}
		else{
			AppLovin.ShowInterstitial();
		}
		QuitUi.SetActive(true);
	}
}
