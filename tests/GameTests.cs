// One test for each thing the game does, run through the start's levels and commands, then the rules that it rests on.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	const string store = "url https://play.google.com/store/apps/details?id=com.example.sidescroller";

	/// <summary>
	/// Static state outlives each test, so it is reset here and tests run one at a time; Host.Start
	/// then loads level 1 afresh.
	/// </summary>
	public GameTests ()
	{
		Time.timeScale = 1;
		Scoring.anda = false;
		Physics2D.IgnoreLayerCollision (0, 9, false);
		AdmobAd.Instance ().shown = 0;
		GoogleAnalytics.screens.Clear ();
		Application.quitting = false;
		Application.openedURL = null;
		Host.Start ();
	}

	static string Do (params string[] lines)
	{
		// ToList makes every line run in order before only the last answer is returned.
		return lines.Select (Host.Run).ToList ().Last ();
	}

	[Fact]
	public void TapButtonStartsTheGame ()
	{
		// One frame after the click is enough for level 2 to be loaded and its HUD shown.
		Assert.Contains ("level 2; time 1; panels HUDPanel;", Do ("click TapButton", "show"));
	}

	[Fact]
	public void EscapeSwapsTheMenuDialogsAndYesQuits ()
	{
		// The count after ButtonClick is the number of Play or PlayOneShot calls on that source.
		Assert.Contains ("panels QuitPanel; labels ; live Ground 1; sounds ButtonClick 1", Do ("esc", "show"));
		Assert.Contains ("panels StartPanel; labels ; live Ground 1; sounds ButtonClick 2", Do ("esc", "show"));
		Assert.Contains ("panels StartPanel;", Do ("esc", "click NoButton", "show"));
		Do ("click YesButton");
		Assert.True (Application.quitting);
	}

	[Fact]
	public void RateButtonsOpenTheStorePage ()
	{
		Assert.EndsWith (store, Do ("click RateUsButton", "show"));
		Application.openedURL = null;
		Assert.EndsWith (store, Do ("click TapButton", "click PauseButton", "click RateusButton", "show"));
	}

	[Fact]
	public void GroundScrollsWrapsAndLogsTheMenu ()
	{
		var ground = GameObject.Find ("Ground").transform;
		Do ("wait 1");
		// Starting from x 0, 60 frames leave the ground at -6, to two decimals.
		Assert.Equal (-6, ground.position.x, 2);
		ground.position = new Vector3 (-19.13f, 0, 0);
		Do ("wait 0.02");
		// "wait 0.02" runs one frame, which carries the ground from -19.13 across to 19.03.
		Assert.Equal (19.03f, ground.position.x, 2);
		Assert.Contains ("screens Main Menu;", Do ("show"));
	}

	[Fact]
	public void TapFlapsThePlayer ()
	{
		Assert.Contains ("velocity (0, 0) torque 0", Do ("click TapButton", "wait 1", "show"));
		var shown = Do ("tap", "show");
		// A single tap frame gives this velocity and torque, and plays the Spring source once.
		Assert.Contains ("velocity (0, 3) torque 4", shown);
		Assert.Contains ("Spring 1", shown);
	}

	[Fact]
	public void HurdlesSpawnMoveAndGo ()
	{
		// No hurdle exists after 114 frames, but one does after 126 more frames in all.
		Assert.DoesNotContain ("hur", Do ("click TapButton", "wait 1.9", "show"));
		Do ("wait 0.2");
		var hurdle = GameObject.Find ("Hurdle(Clone)").transform;
		var x = hurdle.position.x;
		Assert.InRange (x, 6.7f, 12);
		Assert.Equal (-3.7f, hurdle.position.y);
		Do ("wait 1");
		// Another 60 frames move the hurdle 6 to the left.
		Assert.Equal (x - 6, hurdle.position.x, 2);
		var shown = Do ("wait 61", "show");
		Assert.Contains ("hur 2", shown);
		Assert.Contains ("abba", shown);
		// The Destroyer trigger removes the one hurdle it touches and the coin made for it.
		shown = Do ("touch Destroyer hur", "touch Destroyer Coin", "show");
		Assert.Contains ("hur 1", shown);
		Assert.DoesNotContain ("Coin", shown);
	}

	[Fact]
	public void EggLetsThePlayerPassHurdlesForTenSeconds ()
	{
		Assert.Contains ("live Ground 1, Egg 1;", Do ("click TapButton", "wait 0.1", "show"));
		// After the egg, the player is drawn at alpha 0.5 and a hurdle touch doesn't fail the run;
		// the hurdle stays live.
		Assert.Contains ("panels HUDPanel; labels ScoreLabel 0, FinalScoreLabel 0; player velocity (0, 0) torque 0 alpha 0.5; live Ground 1, hur 1;", Do ("touch Player Egg", "touch Player hur", "show"));
		Assert.Contains ("alpha 1;", Do ("wait 11", "show"));
		// Nine seconds after a second egg the player is still protected; by 10.1 seconds the same
		// touch fails the run.
		Assert.Contains ("panels HUDPanel;", Do ("touch Player Egg", "wait 9", "touch Player hur", "show"));
		Assert.Contains ("panels FailedPanel;", Do ("wait 1.1", "touch Player hur", "show"));
	}

	[Fact]
	public void CoinsScore ()
	{
		var shown = Do ("click TapButton", "touch Player Coin", "touch Player Coin", "show");
		Assert.Contains ("labels ScoreLabel 2, FinalScoreLabel 2;", shown);
		// Two coins lead to four plays on the Player's audio source.
		Assert.Contains ("Player 4", shown);
		Assert.DoesNotContain ("Coin", shown);
	}

	[Fact]
	public void HurdleCrashEndsTheRun ()
	{
		var shown = Do ("click TapButton", "touch Player hur", "tap", "show");
		Assert.Contains ("time 0; panels FailedPanel;", shown);
		Assert.Contains ("velocity (0, 0) torque 0 alpha 0.5;", shown);
		Assert.Contains ("GameAudio 0 muted, FailedSoundManager 1", shown);
	}

	[Fact]
	public void GroundCrashEndsTheRunAndTurnsTheColliderOff ()
	{
		var shown = Do ("click TapButton", "touch Player Coin", "touch Player Ground", "touch Player Coin", "show");
		// The second coin doesn't count, because the ground crash turned the player's collider off
		// and Touch then sends nothing.
		Assert.Contains ("time 0; panels FailedPanel; labels ScoreLabel 1, FinalScoreLabel 1;", shown);
		Assert.Contains ("GameAudio 0 muted, FailedSoundManager 1", shown);
	}

	[Fact]
	public void RestartAndMenuLeaveTheFailedRun ()
	{
		Assert.Contains ("level 2; time 1; panels HUDPanel;", Do ("click TapButton", "touch Player hur", "click RestartButton", "show"));
		Assert.Contains ("panels FailedPanel;", Do ("touch Player hur", "show"));
		var shown = Do ("click MenuButton", "show");
		Assert.Contains ("level 1; time 1; panels StartPanel;", shown);
		// Going back to the menu shows one interstitial ad.
		Assert.Contains ("ads 1;", shown);
	}

	[Fact]
	public void PauseStopsTheGameAndResumeGoesOn ()
	{
		var shown = Do ("click TapButton", "click PauseButton", "show");
		Assert.Contains ("time 0; panels PausePanel;", shown);
		// While paused, the game audio is kept at volume 0.2.
		Assert.Contains ("GameAudio 0 at 0.2,", shown);
		shown = Do ("click ResumeButton", "show");
		Assert.Contains ("time 1; panels HUDPanel;", shown);
		Assert.Contains ("GameAudio 0,", shown);
	}

	[Fact]
	public void EscapeInGameShowsTheQuitDialog ()
	{
		Assert.Contains ("time 0; panels QuitPanel;", Do ("click TapButton", "esc", "show"));
		Assert.Contains ("time 1; panels HUDPanel;", Do ("esc", "show"));
		Assert.Contains ("time 1; panels HUDPanel;", Do ("esc", "click NoButton", "show"));
		Do ("esc", "click YesButton");
		Assert.True (Application.quitting);
	}

	[Fact]
	public void InterstitialsShowWhenDialogsChange ()
	{
		// Two dialogs shown in the menu and two in the game give four ads.
		Assert.Contains ("ads 4;", Do ("esc", "click NoButton", "click TapButton", "esc", "esc", "show"));
	}

	[Fact]
	public void NothingMovesSpawnsOrEndsWhileTimeIsStopped ()
	{
		Do ("click TapButton", "wait 0.1", "touch Player Egg", "click PauseButton");
		var ground = GameObject.Find ("Ground").transform.position.x;
		var shown = Do ("wait 30", "show");
		// With timeScale 0 each frame adds no game time, so no timer fires: the egg's alpha stays
		// at 0.5, nothing spawns and the ground stays put.
		Assert.Contains ("alpha 0.5; live Ground 1;", shown);
		Assert.Equal (ground, GameObject.Find ("Ground").transform.position.x);
		// The egg's protection is still in force after resuming.
		Assert.Contains ("panels HUDPanel;", Do ("click ResumeButton", "touch Player hur", "show"));
	}

	[Fact]
	public void MenuEscapeWithNoDialogShownOnlyClicks ()
	{
		// With the start panel hidden, escape shows no dialog and no ad and only plays the click.
		GameObject.Find ("StartPanel").GetComponent<dfPanel> ().IsVisible = false;
		Assert.Contains ("panels ; labels ; live Ground 1; sounds ButtonClick 1; ads 0;", Do ("esc", "show"));
	}
}
