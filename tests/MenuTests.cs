/*
 * Drives the Menu level that Levels builds through taps, Back presses and waits. Each test checks
 * which objects are shown, the Animator flags, the stored PlayerPrefs and the console lines. Each
 * test starts from Play.Level, and a test that changes a setting reloads a level with Play.Load to
 * see the setting read back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Checks every name against the same expected state through activeInHierarchy, so a child
	/// hidden by its parent counts as hidden.
	/// </summary>
	static void AssertShown (bool shown, params string[] names) {
		Assert.All(names, name => Assert.Equal(shown, Play.Shown(name)));
	}

	/// <summary>
	/// Reads a bool parameter from the object's Animator, which Levels adds once for each animated
	/// object.
	/// </summary>
	static bool Animated (string name, string flag) { return Engine.Find(name).GetComponent<Animator>().GetBool(flag); }

	[Fact]
	public void BestScoresAreSeededOnTheFirstRunAndKeptWhenHigher () {
		Play.Level("Menu");
		// Each run stores a Classic score and a tap score one higher, reloads the Menu and opens
		// the popup. The first run, 30, seeds the bests at 30 and 31; then 20 leaves them at 30
		// and 31, and 40 raises them to 40 and 41.
		foreach (int[] run in new[] { new[] { 30, 30 }, new[] { 20, 30 }, new[] { 40, 40 } }) {
			PlayerPrefs.SetInt("ClassicScore", run[0]);
			PlayerPrefs.SetInt("Score", run[0] + 1);
			Play.Load("Menu");
			Engine.Tap("Highscore");
			Assert.Equal(run[1].ToString(), Engine.Find("ClassicScore").guiText.text);
			Assert.Equal((run[1] + 1).ToString(), Engine.Find("TapScore").guiText.text);
			Assert.Equal(run[1], PlayerPrefs.GetInt("ClassicHighScore"));
			Assert.Equal(run[1] + 1, PlayerPrefs.GetInt("HighScore"));
		}
	}

	[Fact]
	public void PlayOpensTheModeWindowAndCancelClosesIt () {
		Play.Level("Menu");
		Engine.Tap("Play");
		// The window appears between 0.5 and 0.6 seconds after the tap.
		Engine.Wait(0.5);
		AssertShown(false, "ModeWindow", "TapMax", "ModeBackdrop");
		Engine.Wait(0.1);
		AssertShown(true, "ModeWindow", "Classic", "Cancel", "TapMax", "ModeBackdrop");
		Engine.Tap("Cancel");
		// One Cancel tap sets a flag on six Animators, including those of Share and Rate, which
		// are outside the window.
		Assert.True(Animated("Cancel", "cencle") && Animated("ModeWindow", "mode") && Animated("Classic", "classic") && Animated("TapMax", "tap") && Animated("Share", "share") && Animated("Rate", "rate"));
		// The mode backdrop goes between 0.2 and 0.3 seconds after Cancel, and the window and
		// TapMax are gone by 0.8.
		Engine.Wait(0.2);
		AssertShown(true, "ModeBackdrop");
		Engine.Wait(0.1);
		AssertShown(false, "ModeBackdrop");
		AssertShown(true, "ModeWindow", "TapMax");
		Engine.Wait(0.5);
		AssertShown(false, "ModeWindow", "Cancel", "TapMax");
	}

	[Fact]
	public void ClassicLoadsItsLevelAndTapMaxAsksForALevelNotInTheBuild () {
		Play.Level("Menu");
		Engine.Tap("Play");
		Engine.Wait(0.6);
		Engine.Tap("TapMax");
		AssertShown(true, "TapMaxHover");
		Engine.Wait(0.3);
		// Levels registers no TapMax level, so the console reports it and the Menu stays loaded.
		Assert.Contains("level TapMax is not in the build; the level stays", Engine.Console);
		Engine.Tap("Classic");
		AssertShown(true, "ClassicHover");
		// Classic loads between 0.2 and 0.3 seconds after its tap.
		Engine.Wait(0.2);
		Assert.Equal("Menu", Application.loadedLevelName);
		Engine.Wait(0.1);
		Assert.Equal("Classic", Application.loadedLevelName);
	}

	[Fact]
	public void TheHighscorePopupOpensAndCloses () {
		string[] popup = { "HighscoreWindow", "ClassicScore", "TapScore", "HighscoreClose", "Backdrop" };
		Play.Level("Menu");
		Engine.Tap("Highscore");
		AssertShown(true, popup);
		Engine.Tap("HighscoreClose");
		AssertShown(false, popup);
	}

	[Fact]
	public void BackOpensTheExitPopupWhichClosesOrQuits () {
		Play.Level("Menu");
		Engine.Tap("Highscore");
		// Back with the highscore window open closes that window and opens the exit popup in its
		// place.
		Engine.Back();
		AssertShown(true, "ExitPopup", "Rate", "Share", "Cross", "Exit", "Backdrop");
		AssertShown(false, "HighscoreWindow", "ClassicScore", "TapScore", "HighscoreClose");
		Engine.Tap("Cross");
		Assert.True(Animated("Cross", "cross") && Animated("Exit", "finalexit") && Animated("Rate", "ratep") && Animated("ExitPopup", "gameexit") && Animated("Share", "sharepop"));
		AssertShown(false, "Backdrop");
		// After Cross, the popup stays until some point between 0.7 and 0.8 seconds.
		Engine.Wait(0.7);
		AssertShown(true, "ExitPopup", "Cross");
		Engine.Wait(0.1);
		AssertShown(false, "ExitPopup", "Rate", "Share", "Cross", "Exit");
		// A second Back shows the popup again, so the hidden Exit can be tapped.
		Engine.Back();
		Engine.Tap("Exit");
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void TheEffectsSettingSwitchesAndTapSoundsFollowIt () {
		Play.Level("Menu");
		// With mySound unset, SoundOn is shown and taps make the tap sound. Tapping SoundOn stores
		// 1, which silences taps and holds across a reload.
		AssertShown(true, "SoundOn");
		AssertShown(false, "SoundOff");
		Engine.Tap("Highscore");
		Assert.Contains("sound tap", Engine.Console);
		Engine.Tap("SoundOn");
		Assert.Equal(1, PlayerPrefs.GetInt("mySound"));
		AssertShown(true, "SoundOff");
		Engine.Console.Clear();
		Engine.Tap("HighscoreClose");
		Assert.DoesNotContain("sound tap", Engine.Console);
		Play.Load("Menu");
		AssertShown(true, "SoundOff");
		AssertShown(false, "SoundOn");
		Engine.Tap("SoundOff");
		Assert.Equal(0, PlayerPrefs.GetInt("mySound"));
		AssertShown(true, "SoundOn");
	}

	[Fact]
	public void ClassicSoundsFollowTheEffectsSetting () {
		// mySound 0 means effects are on: the tap sound on load, the explosion sounds and the
		// column sound. The Volume source plays only at 1, and after the setting flips, one
		// Engine.Frame is enough for Volume to follow.
		foreach (int effects in new[] { 0, 1 }) {
			Play.Level("Menu");
			PlayerPrefs.SetInt("mySound", effects);
			Play.Load("Classic");
			Assert.Equal(effects == 0, Engine.Console.Contains("sound tap"));
			Assert.Equal(effects == 1, Engine.Find("Volume").audio.isPlaying);
			Play.Checker();
			Play.Paint("green", Enumerable.Range(0, 10).Select(r => "3-" + r).ToArray());
			Engine.Tap("3-0");
			Engine.Tap("3-0");
			Assert.All(Engine.Objects.Where(g => g.name == "Explosion(Clone)"), g => Assert.Equal(effects == 0, g.audio.isPlaying));
			Assert.Equal(effects == 0, Engine.Console.Contains("sound column"));
			PlayerPrefs.SetInt("mySound", 1 - effects);
			Engine.Frame();
			Assert.Equal(effects == 0, Engine.Find("Volume").audio.isPlaying);
		}
	}

	[Fact]
	public void TheMusicSettingSwitchesAndALevelsMusicFollowsIt () {
		Play.Level("Menu");
		AssertShown(true, "MusicOn");
		Assert.True(Engine.Find("MusicOn").audio.isPlaying);
		Play.Load("Classic");
		Assert.True(Engine.Find("Main Camera").audio.isPlaying);
		Play.Load("Menu");
		Engine.Tap("MusicOn");
		// Reading with a default of 1 makes this check fail if the tap stored nothing, since an
		// unset key would read as 1.
		Assert.Equal(0, PlayerPrefs.GetInt("BGSOUND", 1));
		Assert.False(Engine.Find("MusicOn").audio.isPlaying);
		Play.Load("Classic");
		Assert.False(Engine.Find("Main Camera").audio.isPlaying);
		Play.Load("Menu");
		AssertShown(true, "MusicOff");
		AssertShown(false, "MusicOn");
		Engine.Tap("MusicOff");
		Assert.Equal(1, PlayerPrefs.GetInt("BGSOUND"));
		Assert.True(Engine.Find("MusicOn").audio.isPlaying);
	}

	[Fact]
	public void AnAdTapShowsAnAdAndReadiesTheNext () {
		// No ad is shown in the first 0.2 seconds after the tap. By the end, two have been shown,
		// one for each tap.
		Play.Level("Menu");
		Engine.Tap("Ad");
		Engine.Wait(0.2);
		Assert.DoesNotContain("ad shown", Engine.Console);
		Engine.Wait(0.1);
		Engine.Tap("Ad");
		Engine.Wait(0.3);
		Assert.Equal(2, Engine.Console.Count(l => l == "ad shown"));
	}

	[Fact]
	public void BackQuitsWhenTheAdServiceDoesNotTakeIt () {
		Play.Level("Menu");
		// With StartAppBackPlugin present, Back quits, since the StartApp wrapper's onBackPressed
		// never takes the press.
		new GameObject("StartApp").AddComponent<StartAppBackPlugin>();
		Engine.Back();
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void OutsidePagesOpenTheirAddresses () {
		Play.Level("Menu");
		// Back comes first because Rate is shown only with the exit popup. Three different "open "
		// lines are expected, one per page.
		Engine.Back();
		foreach (string page in new[] { "MoreApps", "Privacy", "Rate" })
			Engine.Tap(page);
		Assert.Equal(3, Engine.Console.Where(l => l.StartsWith("open ")).Distinct().Count());
	}

	[Fact]
	public void ShareSendsAnIntentToTheCurrentActivity () {
		Play.Level("Menu");
		Engine.Back();
		Engine.Tap("Share");
		Engine.Wait(0.3);
		Assert.StartsWith("com.unity3d.player.UnityPlayer.currentActivity startActivity(android.content.Intent setAction(android.content.Intent.ACTION_SEND) setType(text/plain) putExtra(android.content.Intent.EXTRA_SUBJECT, Try", Engine.Console.Last());
		Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, http", Engine.Console.Last());
	}

	[Fact]
	public void DustShowsAndGoes () {
		Play.Level("Menu");
		// The dust appears between 0.6 and 0.7 seconds. Dust2 is gone by 1.1 and Dust1 by 2.1.
		Engine.Wait(0.6);
		AssertShown(false, "Dust1", "Dust2");
		Engine.Wait(0.1);
		AssertShown(true, "Dust1", "Dust2");
		Engine.Wait(0.4);
		AssertShown(true, "Dust1");
		AssertShown(false, "Dust2");
		Engine.Wait(1);
		AssertShown(false, "Dust1");
	}

	[Fact]
	public void TheSoundPreferenceReadsTrueWhenUnsetAndIsStored () {
		// Resetting first means the read starts from fresh engine state, where Sound reads true
		// until it is set.
		Engine.Reset();
		Assert.True(SettingsManager.Sound);
		SettingsManager.Sound = false;
		Assert.False(SettingsManager.Sound);
	}
}
