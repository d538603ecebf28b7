/*
 * Drives the garage scene through the menu's level list and checks browsing, buying, playing and
 * going back against PlayerPrefs set before the clicks. Each test starts on scene 0 with cleared
 * prefs, where Level1 opens the garage with no saved key.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest {

	[Fact]
	public void BrowsingWrapsAndShowsBuyOrPlay() {
		PlayerPrefs.SetFloat("money", 300);
		PlayerPrefs.SetInt("car3", 1);
		Run("click MainButton", "click Level1");
		Assert.True(Shown("Bike1"));
		Assert.True(Shown("Playbutton"));
		Assert.False(Shown("BuyButton"));
		Assert.Equal("300.00", TextOf("Money"));
		// With bike 3 saved as owned, owned bikes show Play and the others show Buy with a price.
		// Previous from Bike1 wraps to Bike5, and three Next steps then go 1, 2, 3.
		Run("click Previous");
		Assert.True(Shown("Bike5"));
		Assert.False(Shown("Bike1"));
		Assert.True(Shown("BuyButton"));
		Assert.False(Shown("Playbutton"));
		Assert.Equal("1000 $", TextOf("Price"));
		Run("click Next", "click Next", "click Next");
		Assert.True(Shown("Bike3"));
		Assert.True(Shown("Playbutton"));
		Assert.Equal("", TextOf("Price"));
		Assert.Equal(0.7f, Game.Find("Engine").GetComponent<Image>().fillAmount);
	}

	[Fact]
	public void BuyingTakesThePriceOrShowsTheNoticeForTwoSeconds() {
		PlayerPrefs.SetFloat("money", 250);
		// Bike 2 takes all 250, so buying it leaves exactly 0 and turns its Buy into Play. Bike 3
		// then cannot be paid for.
		Run("click MainButton", "click Level1", "click Next", "click BuyCar");
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal(0, PlayerPrefs.GetFloat("money"));
		Assert.True(Shown("Playbutton"));
		Run("click Next", "click BuyCar");
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Assert.True(Shown("NotEoughMoney"));
		// At 0.02 s a frame, 1.9 s is 95 frames and the next 0.2 s brings it to 105, so the notice
		// hides between 1.9 and 2.1 s. A new failed buy restarts the count.
		Run("wait 1.9");
		Assert.True(Shown("NotEoughMoney"));
		Run("wait 0.2");
		Assert.False(Shown("NotEoughMoney"));
		Run("click BuyCar", "wait 1.9");
		Assert.True(Shown("NotEoughMoney"));
	}

	[Fact]
	public void PlaySavesTheBikeAndOpensTheLoadingScreen() {
		PlayerPrefs.SetInt("car2", 1);
		Run("click MainButton", "click Level1", "click Next", "click PlayButton");
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void BackGoesToTheMenu() {
		Run("click MainButton", "click Level1", "click BacktoMain");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LoadingScreenLoadsTheLevelAfterThreeSeconds() {
		// 2.9 s is 145 frames, still on the loading scene 10. 0.2 s more passes 3 s, and Level1's
		// track, scene 2, loads.
		Run("click MainButton", "click Level1", "click PlayButton", "wait 2.9");
		Assert.Equal(10, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(2, Application.loadedLevel);
	}
}
