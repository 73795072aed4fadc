using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's jobs, started from the example as a player would. The scripts share static
// state, so the tests of this one class run one at a time, each setting the prefs it reads.
public class JobTests {
	readonly StringWriter output = new StringWriter();

	public JobTests() {
		// Every test gets a fresh instance, so this runs before each one. Dropping the stored
		// prefs file means no value carries over from an earlier test; LevelComplete reads that
		// file directly.
		File.Delete("PlayerPrefs.txt");
		PlayerPrefs.SetInt("ShowAds", 0);
		PlayerPrefs.SetInt("LevelsUnlocked", 0);
		LogoAnim.OnAnimDone = false;
		// Redirect before Program.Start so that start-up output is captured too.
		Console.SetOut(output);
		Program.Start();
	}

	// What the lines print.
	string Play(params string[] lines) {
		// Clear first so the result holds only what these lines printed, not earlier setup or
		// steps.
		output.GetStringBuilder().Clear();
		foreach (var line in lines)
			Program.Run(line);
		return output.ToString();
	}

	string Load(int scene) {
		output.GetStringBuilder().Clear();
		Application.LoadLevel(scene);
		return output.ToString();
	}

	/// <summary>
	/// Both lists are space separated, and an empty list checks nothing, so Shows("", "Rewarded")
	/// only asserts that Rewarded is hidden.
	/// </summary>
	static void Shows(string shown, string hidden = "") {
		foreach (var name in shown.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			Assert.Contains(name, Program.Shown());
		foreach (var name in hidden.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			Assert.DoesNotContain(name, Program.Shown());
	}

	[Fact]
	public void LogoSplash() {
		// Both ways of leaving the logo must give the same banner-then-interstitial order. The
		// second runs after the first in the same state.
		foreach (var start in new Func<string>[] { () => Play("OnAnimEnd"), () => Load(0) }) {
			Assert.Contains("ConsoliAds.ShowBanner(9)\nConsoliAds.ShowInterstitial(0)", start());
			Shows("SoundObj", "LogoPanel Logo");
		}
	}

	[Fact]
	public void MenuPlay() {
		var o = Play("StartGame");
		Assert.Contains("ConsoliAds.ShowInterstitial(1)", o);
		Assert.Contains("FirebaseAnalytics.LogEvent(MainMenuDesignEvents, Level0, : PlayClicked)", o);
		Shows("Loading", "OptionPanel Enviroment MMPanel LSPanel");
		// The loading screen lasts 5 scaled seconds. At 4.75 it must still show, and the extra
		// 0.25 must reveal the level select.
		Play("wait 4.75");
		Shows("Loading", "LSPanel");
		Play("wait 0.25");
		Shows("LSPanel Enviroment", "Loading");
	}

	[Fact]
	public void RateAndMoreApps() {
		var o = Play("Rate", "More");
		Assert.Contains("Application.OpenURL(https://play.google.com/store/apps/details?id=", o);
		Assert.Contains(": RateUsClicked)", o);
		Assert.Contains("Application.OpenURL(https://play.google.com/store/apps/developer?id=", o);
		Assert.Contains(": MoreAppsClicked)", o);
	}

	[Fact]
	public void LockedLevels() {
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		Load(0);
		Shows("Lock4 Lock5 Lock6 Lock7 Lock8", "Lock1 Lock2 Lock3");
	}

	/// <summary>
	/// With LevelsUnlocked at 0, levels 1 and 2 load scenes 1 and 3. Level 3 stays on scene 0 and
	/// offers the rewarded video instead.
	/// </summary>
	[Theory, InlineData(1, 1), InlineData(2, 3), InlineData(3, 0)]
	public void PickLevel(int level, int scene) {
		var o = Play("LevelSelect " + level);
		Assert.Equal(level, PlayerPrefs.GetInt("LevelNo"));
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(scene > 0, o.Contains("ConsoliAds.ShowInterstitial(2)"));
		Assert.Equal(scene == 0, Program.Shown().Contains("Rewarded"));
	}

	[Theory, InlineData(5, 3), InlineData(6, 4)]
	public void RewardedVideo(int level, int scene) {
		var o = Play("LevelSelect " + level, "WatchRewarded", "RewardComplete");
		Assert.Contains("ConsoliAds.ShowRewardedVideo(6)", o);
		Assert.Contains("FirebaseAnalytics.LogEvent(ShowReward, RewardGive, RewardComplete)", o);
		// The reward raises LevelsUnlocked from the 0 set in setup to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Play("Close");
		Shows("", "Rewarded");
		Play("AferReward");
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void BackToMainMenu() {
		Play("StartGame", "wait 5", "BackButton");
		Shows("MMPanel", "LSPanel");
	}

	// RewardComplete does nothing once every level is unlocked.
	[Fact]
	public void UnlockAllLevels() {
		Assert.DoesNotContain("RewardGive", Play("UnlockedAllLevels", "RewardComplete"));
		// 8 is the stored count once everything is open. No lock shows now or after reloading the
		// menu.
		Assert.Equal(8, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.DoesNotContain(Program.Shown(), name => name.StartsWith("Lock"));
		Load(0);
		Assert.DoesNotContain(Program.Shown(), name => name.StartsWith("Lock"));
	}

	[Fact]
	public void LevelStartAndBrief() {
		PlayerPrefs.SetInt("LevelNo", 4);
		var o = Load(1);
		Assert.Contains("ConsoliAds.HideBanner()", o);
		Assert.Contains("FirebaseAnalytics.LogEvent(LevelProgression, Started, Level 4)", o);
		// The brief pauses the game until OK sets the time scale back to 1.
		Assert.Equal(0, Time.timeScale);
		Shows("BriefPanel", "Maps");
		Play("OK");
		Assert.Equal(1, Time.timeScale);
		Shows("Maps", "BriefPanel");
	}

	// Each level scene starts on foot.
	[Fact]
	public void OnFootOrOnTheBike() {
		Play("LevelSelect 1", "ChangeState");
		Shows("BikeStuff", "PlayerStuff");
		Play("ChangeState");
		Shows("PlayerStuff", "BikeStuff");
		Play("ChangeState");
		Shows("BikeStuff", "PlayerStuff");
		Play("Restart", "ChangeState");
		Shows("BikeStuff", "PlayerStuff");
	}

	// Only the newest open level unlocks another: with 1 stored, level 1 keeps it and level 2 raises it.
	[Theory, InlineData(1, "", "CompletePanel", 1), InlineData(2, "ChangeState", "BikeComplete", 2)]
	public void LevelComplete(int level, string state, string panel, int unlocked) {
		PlayerPrefs.SetInt("LevelsUnlocked", 1);
		var o = Play("LevelSelect " + level, "OK", state, "LevelComplete");
		Shows(panel, "Maps");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("ConsoliAds.ShowInterstitial(4)", o);
		Assert.Contains($"FirebaseAnalytics.LogEvent(LevelProgression, Completed, Level {level})", o);
		Assert.Contains("LevelsUnlocked " + unlocked, File.ReadAllText("PlayerPrefs.txt"));
	}

	[Theory]
	[InlineData("LevelFail", "FailPanel", 5, "LevelProgression, Failed, Level 1")]
	[InlineData("LevelPause", "PausePanel", 3, "LevelDesignEvents, Level 1,  : PauseClicked")]
	public void LevelFailOrPause(string button, string panel, int ad, string analytics) {
		var o = Play("LevelSelect 1", "OK", button);
		Shows(panel, "Maps");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains($"ConsoliAds.ShowInterstitial({ad})", o);
		Assert.Contains($"FirebaseAnalytics.LogEvent({analytics})", o);
	}

	[Fact]
	public void Resume() {
		Play("LevelSelect 1", "OK", "LevelPause", "Resume");
		Shows("Maps", "PausePanel");
		Assert.Equal(1, Time.timeScale);
	}

	[Theory, InlineData("Next", 1), InlineData("Restart", 3), InlineData("Menu", 0)]
	public void LeaveLevel(string button, int scene) {
		// From level 2 (scene 3), Next loads scene 1, Restart reloads scene 3 and Menu returns to
		// scene 0.
		Assert.Contains("Application.LoadLevel(" + scene + ")", Play("LevelSelect 2", button));
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void NoAdsWhileShowAdsIsNotZero() {
		// Any nonzero ShowAds suppresses every ConsoliAds call along the whole path.
		PlayerPrefs.SetInt("ShowAds", 1);
		Assert.DoesNotContain("ConsoliAds", Play("OnAnimEnd", "StartGame", "LevelSelect 1", "LevelPause", "LevelFail", "LevelComplete", "Menu"));
	}

	// A level leaves the time scale at 0; the menu's scaled wait must still end.
	[Fact]
	public void MenuPlayAfterALevel() {
		Play("LevelSelect 1", "Menu", "StartGame", "wait 5");
		Shows("LSPanel", "Loading");
	}
}
