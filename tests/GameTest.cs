using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Heyzap;
using Xunit;

// The scripts share static state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example at scene 0 on cleared PlayerPrefs and keeps what it prints.
/// </summary>
public abstract class GameTest {
	readonly StringWriter output = new StringWriter();
	protected Game game;

	protected GameTest() {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		General.next = false;
		game = new Game();
	}

	protected void Run(params string[] lines) {
		foreach (string line in lines) {
			game.Run(line);
		}
	}

	/// <summary>
	/// From a fresh menu, the level list, the level button, bike 1 in the garage, and the loading screen.
	/// </summary>
	protected void Play(string levelButton) {
		game = new Game();
		Run("click MainButton", "click " + levelButton, "click PlayButton", "wait 3.1");
	}

	protected static bool Shown(string name) {
		return Game.Find(name).activeSelf;
	}

	protected static string TextOf(string name) {
		return Game.Find(name).GetComponent<Text>().text;
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	protected string Printed() {
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected static void ShowEveryLoadedAd() {
		Advertisement.Show();
		HZInterstitialAd.Show();
		Vungle.playAd("DEFAULT41708");
		AppLovin.ShowInterstitial();
		admob.Admob.Instance().showInterstitial();
	}
}
