/*
 * Runs AdsControl under the stub engine and checks what it prints, the prefs it writes and its
 * public fields. The constructor clears the shared static state, sends console output to a buffer
 * and adds a fresh AdsControl. Take hands back everything printed so far and starts an empty
 * buffer, and Click sets a one-off click before running OnGUI.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Tests
{
	StringWriter output = new ();
	AdsControl ads;

	public Tests ()
	{
		// xUnit builds a new instance for each test, but these lists are static, so clearing them
		// keeps an earlier test's objects and prefs out of this one.
		MonoBehaviour.all.Clear ();
		PlayerPrefs.ints.Clear ();
		Console.SetOut (output);
		ads = new GameObject ().AddComponent<AdsControl> ();
	}

	string Take ()
	{
		string s = output.ToString ();
		Console.SetOut (output = new ());
		return s;
	}

	// x, y in the 2048x1536 layout.
	string Click (float x, float y)
	{
		// Screen stays at its default 1024x768, half the layout, so 100, 1000 becomes a click at
		// 50, 500.
		GUI.click = (x / 2, y / 2);
		ads.SendMessage ("OnGUI");
		return Take ();
	}

	[Fact]
	public void OnlyTheFirstSurvives ()
	{
		Assert.True (new GameObject ().AddComponent<AdsControl> ().gameObject.destroyed);
		Assert.Same (ads, AdsControl.Instance);
	}

	[Fact]
	public void ShowAdsPicksBothNetworks ()
	{
		for (int i = 0; i < 40; i++)
			ads.showAds ();
		string s = Take ();
		// Each of the 40 calls prints one AdBuddiz line, and both other networks must turn up at
		// least once.
		Assert.Equal (40, s.Split ("AdBuddiz").Length - 1);
		Assert.Contains ("AppTracker: shown inapp", s);
		Assert.Contains ("InMobi: interstitial", s);
	}

	[Fact]
	public void StartReadsUserRatedAndShowsAds ()
	{
		ads.SendMessage ("Start");
		Assert.False (ads.userrated);
		Assert.Equal (0, PlayerPrefs.ints["userrated"]);
		// The dot matches no newline, so exactly one line of any text sits between caching and the
		// AdBuddiz ad.
		Assert.Matches ("^AppTracker: session started with \\w+\nAppTracker: cached inapp\n.*\nAdBuddiz: ad shown\n$", Take ());
		PlayerPrefs.SetInt ("userrated", 1);
		ads.SendMessage ("Start");
		Assert.True (ads.userrated);
	}

	[Fact]
	public void DisplayAdsShowsOnce ()
	{
		PlayerPrefs.SetInt ("displayads", 1);
		ads.SendMessage ("FixedUpdate");
		Assert.Equal (1, PlayerPrefs.GetInt ("destroycontrol"));
		Assert.Matches ("^InMobi: banner destroyed\n.*\nAdBuddiz: ad shown\n$", Take ());
		ads.SendMessage ("FixedUpdate");
		Assert.Equal ("", Take ());
	}

	[Fact]
	public void OfferOpensAndBackCongratulates ()
	{
		Assert.Equal ("", Click (100, 1000));
		ads.gameover = true;
		PlayerPrefs.SetInt ("powerupgradedone", 1);
		for (int i = 0; i < 2; i++) {
			Click (100, 1000);
			Assert.True (ads.showoffer);
			Assert.Contains ("Label Congratulations", Click (50, 1400));
			Assert.False (ads.showoffer);
			Time.Pass (1);
		}
		// The first message ended at 2 s; the second lasts until 3 s.
		Time.Pass (0.5f);
		Assert.True (ads.showtext);
		Time.Pass (0.5f);
		Assert.False (ads.showtext);
	}

	[Fact]
	public void RateSetsUserRatedShareUserShared ()
	{
		ads.gameover = ads.showoffer = true;
		Assert.Contains ("OpenURL", Click (600, 800));
		Assert.True (ads.usershared);
		Assert.Equal (0, PlayerPrefs.GetInt ("userrated"));
		Assert.Contains ("OpenURL", Click (1600, 800));
		Assert.Equal (1, PlayerPrefs.GetInt ("userrated"));
	}

	[Fact]
	public void PowerUpgradeDependsOnAdAvailable ()
	{
		ads.gameover = ads.showoffer = ads.adavaialble = true;
		Assert.DoesNotContain ("OpenURL", Click (200, 800));
		Assert.Equal (1, PlayerPrefs.GetInt ("upgradepower"));
		ads.adavaialble = false;
		Assert.Contains ("OpenURL", Click (200, 800));
		Assert.Equal (1, PlayerPrefs.GetInt ("powerupgradedone"));
	}

	[Fact]
	public void LayoutScalesToTheScreen ()
	{
		Matrix4x4 before = GUI.matrix;
		ads.gameover = true;
		Assert.Equal ("Button Rect { x = 19, y = 460.5, width = 232.5, height = 312.5 }\n", Click (0, 0));
		Assert.Equal (before, GUI.matrix);
	}
}
