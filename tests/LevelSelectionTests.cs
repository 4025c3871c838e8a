/*
 * Checks the level-selection screen, the interstitial ad and the sign-in, achievement and
 * leaderboard calls. Level state lives in PlayerPrefs keys such as Level7Arcade, which are set
 * before Program.Start so the screen reads them. CaptureConsole redirects Console output so the ad
 * and service calls can be checked by the text they print.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelSelectionTests
{
	static StringWriter CaptureConsole()
	{
		StringWriter output = new StringWriter();
		// Replaces Console.Out for the rest of the process, and it is not restored afterwards.
		Console.SetOut(output);
		return output;
	}

	[Fact]
	public void ShowsUnlockedExactlyTheLevelsWhoseKeyHoldsOne()
	{
		for (int i = 1; i <= 10; i++)
			PlayerPrefs.SetInt("Level" + i + "Arcade", i == 4 ? 1 : i == 5 ? 2 : 0);
		Program.Start();
		for (int i = 1; i <= 10; i++)
		{
			bool unlocked = i == 1 || i == 4;
			Assert.Equal(unlocked, GameObject.Find("unlockedLevel" + i) != null);
			Assert.Equal(!unlocked, GameObject.Find("lockedLevel" + i) != null);
		}
	}

	[Fact]
	public void ChoosingAShownLevelShowsAnAdStoresItAndLoadsGamePlay()
	{
		PlayerPrefs.SetInt("Level7Arcade", 1);
		PlayerPrefs.SetInt("Level8Arcade", 0);
		PlayerPrefs.SetInt("CurrentArcade", 0);
		Program.Start();
		GameObject loadingPanel = GameObject.Find("LevelSelection").GetComponent<ArcadeLevelSelection>().LoadingPAnel;
		StringWriter output = CaptureConsole();

		// Level 8 holds 0, so touching it stores nothing and no Player appears.
		Program.Touch("unlockedLevel8");
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentArcade"));
		Assert.Null(GameObject.Find("Player"));

		Program.Touch("unlockedLevel7");
		Assert.Equal(7, PlayerPrefs.GetInt("CurrentArcade"));
		Assert.True(loadingPanel.activeSelf);
		Assert.NotNull(GameObject.Find("Player"));
		// The next interstitial was loaded after the shown one.
		AdmobAd.Instance().ShowInterstitialAd();
		// Split counts the occurrences: one when level 7 was chosen and one from the call above.
		Assert.Equal(2, output.ToString().Split("Interstitial ad shown").Length - 1);
	}

	[Fact]
	public void SignInRaisesTheSucceededEventOnceAndTheListenersRaiseTheirEvents()
	{
		Program.Start();
		int succeeded = 0, failed = 0, errors = 0;
		GooglePlayCenterWrapper.onSignInSucceededEvent += delegate { succeeded++; };
		GooglePlayCenterWrapper.onSignInFailedEvent += delegate { failed++; };
		GooglePlayCenterWrapper.hasSignInErrorEvent += delegate { errors++; };

		GooglePlayCenterWrapper.beginSignIn();
		// A second beginSignIn while signed in raises no second success event.
		GooglePlayCenterWrapper.beginSignIn();
		Assert.True(GooglePlayCenterWrapper.isSignedIn());
		Assert.Equal(1, succeeded);

		// SendMessage calls the listener methods by name on the GooglePlayCenter object.
		GameObject.Find("GooglePlayCenter").SendMessage("onSignInFailedEventListener");
		GameObject.Find("GooglePlayCenter").SendMessage("hasSignInErrorEventListener");
		Assert.Equal(1, failed);
		Assert.Equal(1, errors);

		// Off Android the Java object is never made, and sign-in does nothing.
		Application.platform = RuntimePlatform.WindowsEditor;
		// With no Java object on a non-Android platform, beginSignIn must not throw. The finally
		// restores the platform for later tests.
		GooglePlayCenterWrapper.googlePlayObject = null;
		try
		{
			GooglePlayCenterWrapper.beginSignIn();
		}
		finally
		{
			Application.platform = RuntimePlatform.Android;
		}
	}

	[Fact]
	public void AchievementsAndScoresReachTheServiceAndShow()
	{
		Program.Start();
		StringWriter output = CaptureConsole();
		GooglePlayCenterWrapper.unlockAchievement("first_kill");
		GooglePlayCenterWrapper.SubmitScore(GooglePlayCenterWrapper.leaderboard_kill_board, 42);
		GooglePlayCenterWrapper.showAcievements();
		GooglePlayCenterWrapper.showLeaderboard(GooglePlayCenterWrapper.leaderboard_kill_board);
		// Only the achievement id and the score value are checked in the printed output.
		Assert.Contains("first_kill", output.ToString());
		Assert.Contains("42", output.ToString());
	}
}
