/*
 * Plays tracks reached from the menu through the garage and the loading screen, and checks the
 * track scene: start point, timer, failing, finishing bonuses and saved points, pause, restart,
 * navigation, camera and the order of ads. Play reaches Level1's track, scene 2, with an 80 s
 * timer. Level9 to Level13 share scene 1, where levelNo picks the start and end points.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrackTests : GameTest {

	[Fact]
	public void StartsTheSavedBikeOnTheChosenTrack() {
		// Level11 is levelNo 3 on scene 1, so bike 2 must stand at Start3 and only End3 of the end
		// points shows. Its timer is 40 s, and the frames run after the load take no more than 0.2
		// s off it.
		PlayerPrefs.SetInt("car2", 1);
		PlayerPrefs.SetInt("Level11", 1);
		Run("click MainButton", "click Level11", "click Next", "click PlayButton", "wait 3.1");
		Assert.Equal(1, Application.loadedLevel);
		GameObject bike = Game.Find("Bike2");
		Assert.True(bike.activeSelf);
		Assert.False(Shown("Bike1"));
		Assert.Same(bike.transform, Game.Find("Cameraa").GetComponent<BikeCamera>().target);
		Assert.Equal(Game.Find("Start3").transform.position, bike.transform.position);
		Assert.True(Shown("End3"));
		Assert.False(Shown("End1"));
		Assert.Equal(40, Game.Find("LevelTimer").GetComponent<Slider>().maxValue);
		Assert.InRange(Levels_Script.leveltimer, 39.8f, 40);
	}

	[Fact]
	public void RunningOutOfTimeFailsAfterTheGracePanel() {
		Play("Level1");
		// General shows the countdown before Levels_Script takes this frame's step from it.
		Assert.InRange(float.Parse(TextOf("Remainingtime")) - Levels_Script.leveltimer, 0, 0.03f);
		// 80 s is 4000 frames, which drains the timer to 0 and opens the three-second grace panel
		// before FailedUI.
		Run("wait 80");
		Assert.Equal("0.00", TextOf("Remainingtime"));
		Assert.True(Shown("beforeFailPanel"));
		Assert.Equal("3", TextOf("failtimer"));
		Assert.False(Shown("FailedUI"));
		Run("wait 3");
		Assert.True(Shown("FailedUI"));
		// After a restart, skipping the grace panel opens FailedUI at once instead of after 3 s.
		Run("click RestartButton", "hit", "click SkipFaltuPanel");
		Assert.True(Shown("FailedUI"));
	}

	[Fact]
	public void ObstacleFailsTheTrackOnlyForThePlayer() {
		Play("Level1");
		Run("hit");
		Assert.True(General.failed);
		Assert.True(Shown("beforeFailPanel"));
		Run("click RestartButton");
		GameObject obstacle = Game.Find("Obstacle");
		// A trigger by the Finish collider must not fail the track, but the bike's collider must.
		obstacle.SendMessage("OnTriggerEnter", Game.Find("Finish").GetComponent<Collider>());
		Assert.False(General.failed);
		obstacle.SendMessage("OnTriggerEnter", Game.Find("Bike1").GetComponent<Collider>());
		Assert.True(General.failed);
	}

	[Fact]
	public void FinishingPaysTheBonusesOnceAndUnlocksTheNextLevel() {
		Play("Level1");
		// Riding at 20 sets top speed 20, and jumping 1.5 s is 75 frames of 0.02 s airtime. Points
		// add both to the time left: 78 s left gives 78 + 1.5 + 20 = 99.5, all of it money on
		// cleared prefs.
		Run("ride 20 1", "jump 1.5", "finish");
		float points = Levels_Script.leveltimer + 1.5f + 20;
		Run("wait 0.5");
		Assert.True(Shown("CompleteUI"));
		Assert.False(Shown("BikeCanvas"));
		Assert.Equal("1.50", TextOf("Airtimeer"));
		Assert.Equal("20.00", TextOf("SpeedBonus"));
		Assert.Equal(points.ToString("F2"), TextOf("TotalPoints"));
		Assert.Equal(points, PlayerPrefs.GetFloat("money"), 2);
		// Level1's best score is saved under level6points, and finishing it also unlocks Level2.
		Assert.Equal(PlayerPrefs.GetFloat("money"), PlayerPrefs.GetFloat("level6points"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
	}

	[Fact]
	public void PauseFreezesTimeUntilResume() {
		Play("Level1");
		Run("click PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PauseUI"));
		Assert.False(Shown("BikeCanvas"));
		float left = Levels_Script.leveltimer;
		// At timeScale 0, Time.deltaTime is 0, so a second of frames leaves the timer unchanged.
		Run("wait 1");
		Assert.Equal(left, Levels_Script.leveltimer);
		Run("click ResumeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseUI"));
		Assert.True(Shown("BikeCanvas"));
	}

	[Fact]
	public void RestartReloadsTheTrackWithAFullTimer() {
		Play("Level1");
		// Restart reloads scene 2 and sets timeScale back to 1. Only the reload frame has taken
		// time from the new timer.
		Run("wait 1", "click PauseButton", "click RestartButton");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.InRange(Levels_Script.leveltimer, 79.9f, 80);
	}

	[Fact]
	public void NextOpensTheMenusLevelList() {
		Play("Level1");
		Run("click NextButton");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Shown("LevelsUI"));
		Assert.False(Shown("MainUi"));
	}

	[Fact]
	public void MainMenuGoesThroughTheLoadingScreen() {
		Play("Level1");
		Run("click MainMenuButton");
		Assert.Equal(10, Application.loadedLevel);
		Run("wait 3.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Shown("MainUi"));
	}

	[Fact]
	public void EscapeFreezesTimeAndAsksToQuit() {
		Play("Level1");
		Run("key escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Quitui"));
		Assert.False(Shown("BikeCanvas"));
		Run("click QuitNoButton");
		Assert.False(Shown("Quitui"));
		Assert.True(Shown("PauseUI"));
		// Answering no hides the prompt and leaves the pause panel open, so time stays frozen
		// until Yes quits.
		Run("click QuitYesButton");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void ChangeCameraSwitchesTheDistance() {
		Play("Level1");
		BikeCamera camera = Game.Find("Cameraa").GetComponent<BikeCamera>();
		Assert.Equal(4, camera.distance);
		Run("click ChangeCamera");
		// Each press toggles the follow distance between 4 and -0.1.
		Assert.Equal(-0.1f, camera.distance);
		Run("click ChangeCamera");
		Assert.Equal(4, camera.distance);
	}

	[Fact]
	public void ALowerScoreKeepsTheBest() {
		Play("Level1");
		// The second run finishes at once on a new Airtime with top speed 0 and no airtime, so it
		// scores less and level6points keeps the first score. Money still adds both runs.
		Run("ride 20 0.1", "finish");
		float best = PlayerPrefs.GetFloat("level6points");
		Run("click RestartButton", "finish");
		Assert.Equal(best, PlayerPrefs.GetFloat("level6points"));
		Assert.True(PlayerPrefs.GetFloat("money") > best);
	}

	[Fact]
	public void AdsFollowTheirOrder() {
		Play("Level1");
		Printed();
		// Failing and skipping shows a Heyzap ad, while completing shows a Unity Ads video.
		Run("hit", "click SkipFaltuPanel");
		string failed = Printed();
		Assert.Contains("ad: Heyzap", failed);
		Assert.DoesNotContain("ad: Unity Ads", failed);
		Run("click RestartButton", "finish");
		string completed = Printed();
		Assert.Contains("ad: Unity Ads", completed);
		Assert.DoesNotContain("ad: Heyzap", completed);
		// With Unity Ads, Heyzap, Vungle, AppLovin and AdMob emptied and the restart's output
		// dropped, completing shows a StartApp ad.
		ShowEveryLoadedAd();
		Run("click RestartButton");
		Printed();
		Run("finish");
		Assert.Contains("ad: StartApp", Printed());
	}

	[Fact]
	public void ClearingATrackUnlocksTheMappedLevel() {
		PlayerPrefs.SetInt("Level12", 1);
		Play("Level12");
		Run("finish");
		Assert.Equal(1, PlayerPrefs.GetInt("Level13"));
		// Counting is case-sensitive, so level6points is not counted. Completing Level13 must add
		// no key starting with Level.
		int unlocks = PlayerPrefs.saved.Keys.Count(k => k.StartsWith("Level"));
		Play("Level13");
		Run("finish");
		Assert.True(General.complete);
		Assert.Equal(unlocks, PlayerPrefs.saved.Keys.Count(k => k.StartsWith("Level")));
		PlayerPrefs.SetInt("Level8", 1);
		// Level8 uses scene 9, and clearing it unlocks Level9, the first of the scene 1 tracks.
		Play("Level8");
		Assert.Equal(9, Application.loadedLevel);
		Run("finish");
		Assert.Equal(1, PlayerPrefs.GetInt("Level9"));
	}
}
