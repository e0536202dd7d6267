// The start: does Unity's part for 2d-flappy. It builds level 1 (the menu) and level 2 (the game) out of the game's
// own scripts, as their scenes would set them, runs the frames and reads one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host
{
	static List<GameObject> prefabs = new List<GameObject> ();

	static void Main ()
	{
		Start ();
		string line;
		// The loop ends when a script calls Application.Quit, which sets quitting, or when
		// standard input runs out.
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			var answer = Run (line);
			if (answer != null)
				Console.WriteLine (answer);
		}
	}

	public static void Start ()
	{
		// Build has to be set before the first Load, because Engine.Load calls it to make the
		// level's objects and only then sends Awake to them.
		Engine.build = Build;
		Engine.Load (1);
	}

	public static string Run (string line)
	{
		// Empty entries are dropped, so doubled spaces don't shift the arguments; name and tag are
		// the second and third words, or null when the line is shorter.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string name = words.ElementAtOrDefault (1), tag = words.ElementAtOrDefault (2);
		float seconds;
		switch (words.FirstOrDefault ()) {
		case "tap":
			// The input flag is set before the single Engine.Frame below and cleared after it, so
			// a tap or esc is seen by exactly one frame's Update.
			Input.mouseButton = true;
			break;
		case "esc":
			Input.keyUp = KeyCode.Escape;
			break;
		case "click":
			var button = GameObject.Find (name)?.GetComponent<dfControl> ();
			// An unknown name, or a control whose Click was never bound, falls through to the help
			// text.
			if (button?.Click == null)
				goto default;
			button.Click (button, new dfMouseEventArgs ());
			break;
		case "touch":
			var toucher = GameObject.Find (name);
			if (!toucher || tag == null)
				goto default;
			// Touches the first live object with that tag; if there is none, one is made first, so
			// "touch Player Coin" works even when no coin has spawned.
			Touch (toucher, Engine.objects.FirstOrDefault (o => o && o.tag == tag) ?? New (tag));
			break;
		case "wait":
			if (!float.TryParse (name, out seconds))
				goto default;
			// Each frame advances game time by Time.timeScale / 60, so "wait 1" runs 60 frames and
			// "wait 0.02" rounds 1.2 down to one frame; wait returns here and skips the extra
			// frame below.
			for (int i = 0; i < Math.Round (seconds * 60); i++)
				Engine.Frame ();
			return null;
		case "show":
			return Show ();
		default:
			return "commands: tap, esc, click NAME, touch NAME TAG, wait SECONDS, show";
		}
		// tap, esc, click and touch are each followed by one frame, so Update sees the input and
		// any level queued by LoadLevel is loaded before the next command.
		Engine.Frame ();
		Input.mouseButton = false;
		Input.keyUp = KeyCode.None;
		return null;
	}

	// A new object with that tag: a copy of the level's prefab that has it, else a plain one.
	static GameObject New (string tag)
	{
		var prefab = prefabs.FirstOrDefault (p => p.tag == tag);
		return prefab ? (GameObject)GameObject.Instantiate (prefab, prefab.transform.position, Quaternion.identity) : Body (tag, tag, false);
	}

	// What Unity's 2D physics reports when the two meet.
	static void Touch (GameObject a, GameObject b)
	{
		Collider2D colliderA = a.GetComponent<Collider2D> (), colliderB = b.GetComponent<Collider2D> ();
		// A missing or disabled collider on either side, or a layer pair set by
		// Physics2D.IgnoreLayerCollision, sends nothing.
		if (!colliderA || !colliderB || !colliderA.enabled || !colliderB.enabled || Physics2D.GetIgnoreLayerCollision (a.layer, b.layer))
			return;
		// If either collider is a trigger, each side gets the other's collider; otherwise each
		// gets a Collision2D that carries the other's transform.
		if (colliderA.isTrigger || colliderB.isTrigger) {
			Engine.Send (a, "OnTriggerEnter2D", colliderB);
			Engine.Send (b, "OnTriggerEnter2D", colliderA);
		} else {
			Engine.Send (a, "OnCollisionEnter2D", new Collision2D { transform = b.transform });
			Engine.Send (b, "OnCollisionEnter2D", new Collision2D { transform = a.transform });
		}
	}

	static string Show ()
	{
		Func<IEnumerable<object>, string> list = items => string.Join (", ", items);
		// Destroyed objects test false and are left out of every part of the report.
		var live = Engine.objects.Where (o => o).ToList ();
		var controls = live.Select (o => o.GetComponent<dfControl> ()).Where (c => c).ToList ();
		var player = GameObject.Find ("Player");
		var body = player ? player.GetComponent<Rigidbody2D> () : null;
		// Only visible panels are listed, labels are listed with their text, and the player part
		// appears only when Player has a Rigidbody2D, which is only in level 2.
		return $"level {Application.loadedLevel}; time {Time.timeScale}; panels {list (controls.OfType<dfPanel> ().Where (p => p.IsVisible).Select (p => p.name))}; "
		+ "labels " + list (controls.OfType<dfLabel> ().Select (l => l.name + " " + l.Text)) + "; "
		+ (body ? $"player velocity ({body.velocity.x}, {body.velocity.y}) torque {body.torque} alpha {player.GetComponent<SpriteRenderer> ().color.a}; " : "")
		+ $"live {list (live.Where (o => o.tag != "Untagged").GroupBy (o => o.tag).Select (g => g.Key + " " + g.Count ()))}; "
		+ $"sounds {list (live.Select (o => o.GetComponent<AudioSource> ()).Where (s => s).Select (s => $"{s.name} {s.played.Count}" + (s.mute ? " muted" : s.volume < 1 ? " at " + s.volume : "")))}; "
		+ $"ads {AdmobAd.Instance ().shown}; screens {list (GoogleAnalytics.screens)}; url {Application.openedURL}";
	}

	static GameObject Body (string name, string tag, bool trigger)
	{
		var g = new GameObject (name) { tag = tag };
		g.AddComponent<Collider2D> ().isTrigger = trigger;
		return g;
	}

	static GameObject Prefab (string name, string tag, bool trigger)
	{
		var g = Body (name, tag, trigger);
		// Taken out of Engine.objects, the template gets no Awake, Start or frames and can't be
		// found by name or tag; New copies it into the level.
		Engine.objects.Remove (g);
		prefabs.Add (g);
		return g;
	}

	static dfPanel Panel (string name, bool shown)
	{
		var panel = new GameObject (name).AddComponent<dfPanel> ();
		panel.IsVisible = shown;
		return panel;
	}

	static dfLabel Label (string name)
	{
		var label = new GameObject (name).AddComponent<dfLabel> ();
		label.Text = "0";
		return label;
	}

	static void Buttons (Action<dfControl, dfMouseEventArgs> click, params string[] names)
	{
		foreach (var name in names)
			new GameObject (name).AddComponent<dfControl> ().Click = click;
	}

	static void Build (int level)
	{
		// Templates from the previous level are dropped, because New looks them up by tag.
		prefabs.Clear ();
		var tapMe = new GameObject ("TapMeButton").AddComponent<TapMeButton> ();
		Body ("Ground", "Ground", false).AddComponent<MoveGround> ();
		new GameObject ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		new GameObject ("ButtonClick").AddComponent<AudioSource> ();
		if (level == 1) {
			var escape = new GameObject ("EscapeHandler").AddComponent<EscapeHandler> ();
			// Both scripts hold the same panel object, so a visibility change made by one is seen
			// by the other.
			escape.startPanel = tapMe.StartPanel = Panel ("StartPanel", true);
			escape.QuitPanel = tapMe.Quit = Panel ("QuitPanel", false);
			// One handler serves all four buttons and receives the clicked control as its first
			// argument.
			Buttons (tapMe.OnClick, "TapButton", "RateUsButton", "YesButton", "NoButton");
			return;
		}
		var player = new GameObject ("Player");
		player.AddComponent<SpriteRenderer> ();
		player.AddComponent<AudioSource> ();
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<PolygonCollider2D> ();
		player.AddComponent<MovePlayer> ().SpringClip = new AudioClip ();
		player.AddComponent<AudioOnCoinHit> ().audioClipOnHit = new AudioClip ();
		var scoring = player.AddComponent<Scoring> ();
		var noButton = new GameObject ("NoButtonEvents").AddComponent<NoButtonEvents> ();
		var escapeHandle = new GameObject ("EscapeHandle").AddComponent<EscapeHandle> ();
		// Each panel is one object shared by every script that holds it.
		scoring.HUDPanel = noButton.HUDPanel = escapeHandle.HUDPanel = tapMe.HUDPanel = Panel ("HUDPanel", true);
		scoring.PausedPanel = noButton.pausePanel = tapMe.PausePanel = Panel ("PausePanel", false);
		noButton.quitPanel = escapeHandle.quitPanel = tapMe.Quit = Panel ("QuitPanel", false);
		scoring.FailedPanel = Panel ("FailedPanel", false);
		scoring.scoreLabel = Label ("ScoreLabel");
		scoring.finalScoreLabel = Label ("FinalScoreLabel");
		Buttons (noButton.OnClick, "PauseButton", "ResumeButton", "RateusButton", "NoButton");
		Buttons (tapMe.OnClick, "RestartButton", "MenuButton", "YesButton");
		foreach (var name in new[] { "GameAudio", "FailedSoundManager", "Spring" })
			new GameObject (name).AddComponent<AudioSource> ();
		var hurdles = new GameObject ("CreateHurdles").AddComponent<CreateHurdles> ();
		hurdles.hurdle = Prefab ("Hurdle", "hur", false);
		// The hurdle template goes on layer 9 while every other object stays on layer 0, so
		// ignoring collisions between 0 and 9 stops player–hurdle touches.
		hurdles.hurdle.layer = 9;
		hurdles.hurdle.AddComponent<HurdleMovements> ();
		hurdles.hurdle.AddComponent<CheckmyTime> ();
		hurdles.minX = 8;
		hurdles.maxX = 12;
		var hurdles2 = new GameObject ("CreateHurdles2").AddComponent<CreateHurdles2> ();
		hurdles2.callarix = Prefab ("Abba", "abba", false);
		hurdles2.callarix.AddComponent<HurdleMovements> ();
		hurdles2.tracker = new GameObject ("Tracker");
		hurdles2.tracker.AddComponent<HurdleMovements> ();
		new GameObject ("CreateEggs").AddComponent<CreateEggs> ().aanday = Prefab ("Egg", "Egg", true);
		Prefab ("Coin", "Coin", true);
		// A trigger that is left Untagged, so Show never lists it.
		Body ("Destroyer", "Untagged", true).AddComponent<Destroyer> ();
	}
}
