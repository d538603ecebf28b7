/*
 * Runs the race scene: it picks the chosen vehicle, shows the countdown from
 * Levels_Script.leveltimer on a slider, and reacts to the shared static complete and failed flags.
 * On completion it credits money, keeps best scores, unlocks the next level in PlayerPrefs and
 * freezes time behind the results panel. On failure it counts a short grace period and then shows
 * the failed panel. Each end state shows at most one interstitial per scene, tried across several
 * ad networks in a fixed order until one is ready, with a final fallback that always runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;

/// <summary>
/// Holds the per-scene flags and UI references; the static flags survive scene loads, so Start
/// clears them before each race.
/// </summary>
public class General : MonoBehaviour {

	public GameObject PauseUI;
	public GameObject CompleteUI;
	public GameObject FailedUI;
	public GameObject Quitui;

	public GameObject beforeFailPanel;

	public Slider LevelTimer;
	public Text Remainingtime;
	/// <summary>
	/// Set once the slider's max has been fitted to the current level, so the switch in Update runs
	/// only on the first frame it matches.
	/// </summary>
	bool once;

	/// <summary>
	/// Static and written from other scripts: Levels_Script sets failed when time runs out and
	/// Obstacle sets it on touching the player; MainMenu.Start reads next.
	/// </summary>
	public static bool complete;
	public static bool failed;
	public static bool next;
	/// <summary>
	/// Set after the first interstitial on complete or fail, so the per-frame end-state code shows
	/// only one ad per scene.
	/// </summary>
	bool ad;

	public Text timeSaved;
	public Text SpeedBonus;
	public Text Airtimeer;
	public Text TotalPoints;
	float points;
    /// <summary>
    /// Seconds left on the before-fail panel; Start sets it to 3 and Update counts it down only
    /// while failed is set.
    /// </summary>
    public float beforefailtimer;
    public Text failtimer;

   /// <summary>
   /// Stops the completion reward from being added to "money" again on each frame that complete
   /// stays true.
   /// </summary>
   bool paid;

   public GameObject[] Cars;
   public GameObject Cameraa;

    public GameObject BikeCanvas;

	// Use this for initialization
	void Awake () {
		// A "car" value of 1 to 5 activates Cars[value-1] and points the camera at it; any other
		// value, including the 0 PlayerPrefs gives when the key is missing, activates none.
		if(PlayerPrefs.GetInt("car")==1){
			Cars[0].SetActive(true);
			Cameraa.GetComponent<BikeCamera>().target=Cars[0].transform;
		}
		if(PlayerPrefs.GetInt("car")==2){
			Cars[1].SetActive(true);
			Cameraa.GetComponent<BikeCamera>().target=Cars[1].transform;
		}
		if(PlayerPrefs.GetInt("car")==3){
			Cars[2].SetActive(true);
			Cameraa.GetComponent<BikeCamera>().target=Cars[2].transform;
		}
		if(PlayerPrefs.GetInt("car")==4){
			Cars[3].SetActive(true);
			Cameraa.GetComponent<BikeCamera>().target=Cars[3].transform;
		}
		if(PlayerPrefs.GetInt("car")==5){
			Cars[4].SetActive(true);
			Cameraa.GetComponent<BikeCamera>().target=Cars[4].transform;
		}
	}
	// Use this for initialization
	void Start () {
		// Undoes a timeScale of 0 left over from a pause, completion or failure in the last scene.
		Time.timeScale = 1;
        admob.Admob.Instance().removeBanner("defaultBanner");

		once = false;
        paid = false;
		// Static flags keep their values across Application.LoadLevel, so without this reset a
		// restarted level would start already complete or failed.
		complete = false;
		failed = false;
		next = false;
		ad = false;

        beforefailtimer=3;

        AudioListener.pause = false;

        BikeCanvas.SetActive(true);
    
}
	
	// Update is called once per frame
	void Update () {
       
        // "F0" rounds to whole seconds, so 2.4 shows as "2" and 2.6 as "3".
        failtimer.text = beforefailtimer.ToString("F0");

        // Freezes play and shows the quit prompt; QuitNoButton hides it and opens the pause panel,
        // and time stays at 0 until ResumeButton restores it.
        if (Input.GetKeyDown(KeyCode.Escape))
		{
            BikeCanvas.SetActive(false);
            Time.timeScale = 0.0f;
            Quitui.SetActive(true);
		}
		// Scene 1 hosts levels 1 to 5 chosen by Levels_Script.levelNo, while scenes 2 to 9 each
		// hold one level; each max matches the starting time Levels_Script.Start gives that level,
		// so the slider begins full.
		if(Application.loadedLevel==1){
			if(!once){
				switch(Levels_Script.levelNo){
				case 1:
					LevelTimer.maxValue=30;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 2:
					LevelTimer.maxValue=40;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 3:
					LevelTimer.maxValue=40;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 4:
					LevelTimer.maxValue=40;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 5:
					LevelTimer.maxValue=40;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				}
			}
		}
		else{
			if(!once){
				// Any scene number without a case leaves once false, so this switch is tried again
				// on every frame with no effect.
				switch(Application.loadedLevel){
				case 2:
					LevelTimer.maxValue=80;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 3:
					LevelTimer.maxValue=90;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 4:
					LevelTimer.maxValue=120;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 5:
					LevelTimer.maxValue=90;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 6:
					LevelTimer.maxValue=90;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 7:
					LevelTimer.maxValue=110;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 8:
					LevelTimer.maxValue=90;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				case 9:
					LevelTimer.maxValue=110;
					Remainingtime.text=LevelTimer.maxValue.ToString("F2");
					once=true;
					break;
				}
			}
		}

		// Mirrors the countdown each frame; once Time.timeScale is 0, Time.deltaTime is 0 and
		// Levels_Script stops lowering leveltimer, so the shown value freezes.
		LevelTimer.value=Levels_Script.leveltimer;
		Remainingtime.text = LevelTimer.value.ToString("F2");
		if(complete){
            BikeCanvas.SetActive(false);
            AudioListener.pause = true;
			// The seconds left count as points, e.g. 12.5 seconds left plus an air bonus of 3 and
			// a speed bonus of 4.5 gives 20.
			points=Levels_Script.leveltimer+Airtime.finalairbonus+Airtime.finalspeedbonus;
			timeSaved.text=Levels_Script.leveltimer.ToString("F2");
			SpeedBonus.text=Airtime.finalspeedbonus.ToString("F2");
			Airtimeer.text = Airtime.finalairbonus.ToString("F2");
			TotalPoints.text = points.ToString("F2");
			// This whole block runs on every frame while complete is true, so only this flag keeps
			// "money" from growing by points each frame.
			if(!paid){
				PlayerPrefs.SetFloat("money",PlayerPrefs.GetFloat("money")+points);
				paid=true;
			}
			ScoringFunction();

			// Tries networks in order (Unity Ads, Vungle, AppLovin, Heyzap, AdMob) and falls back
			// to StartApp, which always marks the ad as shown whether or not it appears.
			if(!ad){
				if(Advertisement.IsReady()){
					Advertisement.Show();
					ad=true;
				}
				else if(Vungle.isAdvertAvailable("DEFAULT41708")){
					Vungle.playAd("DEFAULT41708");
					ad=true;
				}
				else if(AppLovin.IsIncentInterstitialReady()){
					AppLovin.ShowInterstitial();
					ad=true;
				}
				else if (HZInterstitialAd.IsAvailable())
				{
					HZInterstitialAd.Show();
					HZInterstitialAd.Fetch();
					ad=true;
				}
				else if (admob.Admob.Instance().isInterstitialReady())
				{
					admob.Admob.Instance().showInterstitial();
					admob.Admob.Instance().loadInterstitial();
					ad=true;
				}
				else {
					StartAppWrapper.showAd();
					StartAppWrapper.loadAd();
					ad=true;
				}
			}

			// Finishing scene n (2 to 9) sets key "Level"+n, which opens scene n+1 in the menu;
			// finishing scene 1 with levelNo 1 to 4 sets "Level10" to "Level13", which open
			// levelNo 2 to 5.
			if(Application.loadedLevel == 1 && Levels_Script.levelNo == 1){
				PlayerPrefs.SetInt("Level10",1);
			}
			if(Application.loadedLevel == 1 && Levels_Script.levelNo == 2){
				PlayerPrefs.SetInt("Level11",1);
			}
			if(Application.loadedLevel == 1 && Levels_Script.levelNo == 3){
				PlayerPrefs.SetInt("Level12",1);
			}
			if(Application.loadedLevel == 1 && Levels_Script.levelNo == 4){
				PlayerPrefs.SetInt("Level13",1);
			}
			if(Application.loadedLevel == 2){
				PlayerPrefs.SetInt("Level2",1);
			}
			if(Application.loadedLevel == 3){
				PlayerPrefs.SetInt("Level3",1);
			}
			if(Application.loadedLevel == 4){
				PlayerPrefs.SetInt("Level4",1);
			}
			if(Application.loadedLevel == 5){
				PlayerPrefs.SetInt("Level5",1);
			}
			if(Application.loadedLevel == 6){
				PlayerPrefs.SetInt("Level6",1);
			}
			if(Application.loadedLevel == 7){
				PlayerPrefs.SetInt("Level7",1);
			}
			if(Application.loadedLevel == 8){
				PlayerPrefs.SetInt("Level8",1);
			}
			if(Application.loadedLevel == 9){
				PlayerPrefs.SetInt("Level9",1);
			}

            // The results panel appears with time frozen; the banner call repeats on every frame
            // that complete stays set.
            admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
            Time.timeScale = 0;
			CompleteUI.SetActive(true);


		}



		if(failed){
			// Counts down the before-fail panel in real seconds, e.g. 3 seconds at 60 frames per
			// second is about 180 frames, unless SkipFaltuPanel ends it early.
			if(beforefailtimer>0){
                BikeCanvas.SetActive(false);
                beforefailtimer-=Time.deltaTime;
                AudioListener.pause=true;
                beforeFailPanel.SetActive(true);
			}
			// failed stays true, so FailedForSure runs again on every later frame; the ad flag
			// keeps it to one interstitial.
			if(beforefailtimer<=0){
				FailedForSure();
			}
		}
	}



	/// <summary>
	/// Shows an interstitial on every pause, with no once-per-scene flag, then freezes time under
	/// the pause panel.
	/// </summary>
	public void PauseButton(){
        BikeCanvas.SetActive(false);
        AudioListener.pause = true;
        admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");

        if (Advertisement.IsReady()){
			Advertisement.Show();
		}
		else if(Vungle.isAdvertAvailable("DEFAULT41708")){
			Vungle.playAd("DEFAULT41708");
		}
		else if(AppLovin.IsIncentInterstitialReady()){
			AppLovin.ShowInterstitial();
		}
		else if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
			HZInterstitialAd.Fetch();
		}
		else if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
		}
		else {
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
		}

        Time.timeScale = 0;
        PauseUI.SetActive(true);
    }
	/// <summary>
	/// Reverses each step of PauseButton: controls, audio, banner, time scale and panel.
	/// </summary>
	public void ResumeButton(){
        BikeCanvas.SetActive(true);
        AudioListener.pause = false;
        admob.Admob.Instance().removeBanner("defaultBanner");
        Time.timeScale = 1;
		PauseUI.SetActive(false);
	}

	/// <summary>
	/// Reloads the current scene; Start then restores time, audio and the static flags.
	/// </summary>
	public void RestartButton(){

        BikeCanvas.SetActive(true);
        admob.Admob.Instance().removeBanner("defaultBanner");

        Application.LoadLevel(Application.loadedLevel);

	}
	/// <summary>
	/// Sets next before loading scene 0 so that MainMenu.Start, which reads it, opens the level
	/// list instead of the main panel.
	/// </summary>
	public void NextButton(){
        admob.Admob.Instance().removeBanner("defaultBanner");
        next=true;
		Application.LoadLevel(0);
	}
	/// <summary>
	/// Leveltoload is set to 0 for Loading_Script, which loads that scene after its delay.
	/// </summary>
	public void MainMenuButton(){
        admob.Admob.Instance().removeBanner("defaultBanner");
        MainMenu.Leveltoload=0;
        Application.LoadLevel(10);
	}

	public void QuitYesButton(){
		Application.Quit();
	}
	/// <summary>
	/// Returns to the pause panel rather than to play; time stays at 0.
	/// </summary>
	public void QuitNoButton(){
		Quitui.SetActive(false);
		PauseUI.SetActive(true);
	}

	/// <summary>
	/// Saves points as a level's best only when higher than what is stored; a missing key reads as
	/// 0, so the first positive score is always kept.
	/// </summary>
	public void ScoringFunction(){
		if(Application.loadedLevel == 1){
            
            if(Levels_Script.levelNo == 1&&points>PlayerPrefs.GetFloat("level1points")){
            PlayerPrefs.SetFloat("level1points",points);
            }
			if(Levels_Script.levelNo == 2&&points>PlayerPrefs.GetFloat("level2points")){
            PlayerPrefs.SetFloat("level2points",points);
            }
			if(Levels_Script.levelNo == 3&&points>PlayerPrefs.GetFloat("level3points")){
            PlayerPrefs.SetFloat("level3points",points);
            }
			if(Levels_Script.levelNo == 4&&points>PlayerPrefs.GetFloat("level4points")){
            PlayerPrefs.SetFloat("level4points",points);
            }
			if(Levels_Script.levelNo == 5&&points>PlayerPrefs.GetFloat("level5points")){
            PlayerPrefs.SetFloat("level5points",points);
            }
		}
		// Single-level scenes come after the five scene-1 levels in key order: scene k stores
		// "level(k+4)points", e.g. scene 2 stores "level6points".
		if(Application.loadedLevel == 2&&points>PlayerPrefs.GetFloat("level6points")){
            PlayerPrefs.SetFloat("level6points",points);
            }
		if(Application.loadedLevel == 3&&points>PlayerPrefs.GetFloat("level7points")){
            PlayerPrefs.SetFloat("level7points",points);
            }
		if(Application.loadedLevel == 4&&points>PlayerPrefs.GetFloat("level8points")){
            PlayerPrefs.SetFloat("level8points",points);
            }
		if(Application.loadedLevel == 5&&points>PlayerPrefs.GetFloat("level9points")){
            PlayerPrefs.SetFloat("level9points",points);
            }
		if(Application.loadedLevel == 6&&points>PlayerPrefs.GetFloat("level10points")){
            PlayerPrefs.SetFloat("level10points",points);
            }
		if(Application.loadedLevel == 7&&points>PlayerPrefs.GetFloat("level11points")){
            PlayerPrefs.SetFloat("level11points",points);
            }
		if(Application.loadedLevel == 8&&points>PlayerPrefs.GetFloat("level12points")){
            PlayerPrefs.SetFloat("level12points",points);
            }
		if(Application.loadedLevel == 9&&points>PlayerPrefs.GetFloat("level13points")){
            PlayerPrefs.SetFloat("level13points",points);
            }
	}

	/// <summary>
	/// Skips the rest of the before-fail countdown; beforefailtimer is left above 0, so Update
	/// keeps re-showing the panel and counting down while FailedForSure has already frozen time.
	/// </summary>
	public void SkipFaltuPanel(){
		beforeFailPanel.SetActive(false);
		FailedForSure();
	}

	/// <summary>
	/// Can be reached both from Update's grace countdown and from SkipFaltuPanel; it shows the
	/// banner, at most one interstitial and the failed panel with time stopped.
	/// </summary>
	public void FailedForSure(){
        admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 100), admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");

        if (!ad){
			// The failure waterfall puts Heyzap first, before Unity Ads, unlike the completion and
			// pause orders.
			if (HZInterstitialAd.IsAvailable())
			{
				HZInterstitialAd.Show();
				HZInterstitialAd.Fetch();
				ad=true;
			}
			else if (Advertisement.IsReady()){
			    Advertisement.Show();
				ad=true;
			}
			else if(Vungle.isAdvertAvailable("DEFAULT41708")){
				Vungle.playAd("DEFAULT41708");
				ad=true;
			}
			else if(AppLovin.IsIncentInterstitialReady()){
				AppLovin.ShowInterstitial();
				ad=true;
			}
			else if (admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().showInterstitial();
				admob.Admob.Instance().loadInterstitial();
				ad=true;
			}
			else {
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
				ad=true;
			}
		}

		Time.timeScale = 0;
		FailedUI.SetActive(true);
	}

	/// <summary>
	/// Toggles between a distance of 4 and -0.1; any other current value is reset to 4.
	/// </summary>
	public void ChangeCamera(){
		if(Cameraa.GetComponent<BikeCamera>().distance == 4){
			Cameraa.GetComponent<BikeCamera>().distance = -0.1f;
		}
		else{
			Cameraa.GetComponent<BikeCamera>().distance = 4;
		}
	}
}
