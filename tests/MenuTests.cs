/*
 * Checks the main menu scene: what building it loads and shows, the volume slider, the level list
 * with its locks, settings, steering choices, links and the quit prompt. Clicks go through
 * Game.Run, so a button whose holder panel is hidden prints a notice instead of calling its
 * handler.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Heyzap;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void OpensOnMainUiAtFullVolumeWithEveryAdLoaded() {
		// Every ad flag is emptied first, so the checks below pass only if building scene 0 loads
		// each network again.
		ShowEveryLoadedAd();
		game = new Game();
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Shown("MainUi"));
		Assert.False(Shown("LevelsUI"));
		Assert.Equal(1, Game.Find("volume").GetComponent<Slider>().value);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Advertisement.IsReady());
		Assert.True(HZInterstitialAd.IsAvailable());
		Assert.True(Vungle.isAdvertAvailable("DEFAULT41708"));
		Assert.True(AppLovin.IsIncentInterstitialReady());
		Assert.True(admob.Admob.Instance().isInterstitialReady());
	}

	[Fact]
	public void VolumeSliderSetsTheListenerVolume() {
		// Sets the slider and runs one frame, within which the listener volume follows it.
		Run("volume 0.3");
		Assert.Equal(0.3f, AudioListener.volume);
	}

	[Fact]
	public void LevelListShowsSavedUnlocksAndGoesBack() {
		// A saved Level5 hides lock5, while lock6 stays shown.
		PlayerPrefs.SetInt("Level5", 1);
		Run("click MainButton");
		Assert.True(Shown("LevelsUI"));
		Assert.False(Shown("MainUi"));
		Assert.False(Shown("lock5"));
		Assert.True(Shown("lock6"));
		Run("click LevelsBack");
		Assert.True(Shown("MainUi"));
		Assert.False(Shown("LevelsUI"));
	}

	[Fact]
	public void LevelButtonsOpenTheGarageOnlyOnceUnlocked() {
		// The level list starts hidden, so this click is refused as hidden and no scene loads.
		Run("click Level1");
		Assert.Equal(0, Application.loadedLevel);
		// Level2 is locked on cleared prefs, while Level1 opens the garage, scene 11, with track
		// scene 2 chosen.
		Run("click MainButton", "click Level2");
		Assert.Equal(0, Application.loadedLevel);
		Run("click Level1");
		Assert.Equal(11, Application.loadedLevel);
		Assert.Equal(2, MainMenu.Leveltoload);
		// Level09 to Level13 each stay locked until their own key, Level9 to Level13, is saved,
		// and then choose scene 1 with levelNo 1 to 5. For example, i = 2 is Level11, with key
		// Level11 and levelNo 3.
		string[] tracks = { "Level09", "Level10", "Level11", "Level12", "Level13" };
		for (int i = 0; i < tracks.Length; i++) {
			game = new Game();
			Run("click MainButton", "click " + tracks[i]);
			Assert.Equal(0, Application.loadedLevel);
			PlayerPrefs.SetInt("Level" + (9 + i), 1);
			Run("click " + tracks[i]);
			Assert.Equal(11, Application.loadedLevel);
			Assert.Equal(1, MainMenu.Leveltoload);
			Assert.Equal(i + 1, Levels_Script.levelNo);
		}
	}

	[Fact]
	public void SettingsOpenAndClose() {
		Run("click SettingsButton");
		Assert.True(Shown("SettingsUI"));
		Run("click SettingsBack");
		Assert.False(Shown("SettingsUI"));
	}

	[Fact]
	public void ControlButtonsSetTheSteeringAndOpenTheGarage() {
		string[] buttons = { "SteeringsControls", "AccelerometerControls", "ButtonsControl" };
		bool[] accelerometer = { false, true, false };
		bool[] wheel = { true, false, false };
		for (int i = 0; i < buttons.Length; i++) {
			game = new Game();
			Run("click " + buttons[i]);
			Assert.Equal(11, Application.loadedLevel);
			Assert.Equal(accelerometer[i], RCC_Settings.Instance.useAccelerometerForSteering);
			Assert.Equal(wheel[i], RCC_Settings.Instance.useSteeringWheelForSteering);
		}
		game = new Game();
		// ControlsUI starts hidden, so the test shows it directly before checking that back hides
		// it.
		Game.Find("ControlsUI").SetActive(true);
		Run("click ControlsBack");
		Assert.False(Shown("ControlsUI"));
	}

	[Fact]
	public void LinksOpenTheirAddresses() {
		// Each link goes through Application.OpenURL, which prints an open line that Printed
		// collects.
		Run("click RateUsButton", "click MorebyusButton", "click PrivacyPolicyButton");
		string printed = Printed();
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.trackbike", printed);
		Assert.Contains("open https://play.google.com/store/apps/dev?id=1234567890123456789&hl=en", printed);
		Assert.Contains("open https://privacy.example/privacy-policy/", printed);
	}

	[Fact]
	public void QuitAsksFirst() {
		Run("key escape");
		Assert.True(Shown("QuitUi"));
		// No closes the prompt, and the quit button reopens it without quitting. Only Yes clears
		// Application.isPlaying.
		Run("click QuitNoButton");
		Assert.False(Shown("QuitUi"));
		Run("click QuitButtonFunction");
		Assert.True(Shown("QuitUi"));
		Assert.True(Application.isPlaying);
		Run("click QuitYesbButton");
		Assert.False(Application.isPlaying);
	}
}
