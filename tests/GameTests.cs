using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test loads a level as the example builds it and runs it with the stand-in's frames. The
// scripts and the stand-in keep static state, so the tests stay in this one class, which xunit runs
// one test at a time.
public class GameTests
{
	/// <summary>
	/// Receives Hit messages on the player and adds up their power; the engine's reflection finds
	/// the private method.
	/// </summary>
	class Player : MonoBehaviour
	{
		public int hits;

		void Hit (int power)
		{
			hits += power;
		}
	}

	public GameTests ()
	{
		Application.loader = Program.Build;
	}

	static void Wait (float seconds)
	{
		// Runs seconds × 10 frames of 0.1 s, rounded, so Wait (0.2f) runs two frames.
		for (int frame = 0; frame < Math.Round (seconds * 10); frame++)
			Engine.RunFrame (0.1f);
	}

	// Runs frames for the seconds given and tells the time and place of each new object of those names.
	static List<(float time, Vector3 place)> Spawns (float seconds, float frameLength, params string[] names)
	{
		var seen = new HashSet<GameObject> ();
		var spawns = new List<(float, Vector3)> ();
		// A new object is stamped with the end time of the frame it first appears in, frame ×
		// frameLength, so an object made in the first 0.1 s frame reads 0.1. seen.Add in the
		// filter both records an object and skips any already counted.
		for (int frame = 1; frame <= Math.Round (seconds / frameLength); frame++) {
			Engine.RunFrame (frameLength);
			foreach (var o in Engine.objects.Where (o => names.Contains (o.name) && seen.Add (o)))
				spawns.Add ((frame * frameLength, o.transform.position));
		}
		return spawns;
	}

	// A dead zombie stays where it died and is removed 2 s after its first frame dead.
	static void StopsThenGoesTwoSecondsLater (GameObject dead)
	{
		var place = dead.transform.position;
		// After 19 frames the body has not moved and still exists. Two more frames, 2.1 s in all,
		// and it is gone.
		Wait (1.9f);
		Assert.Equal (place, dead.transform.position);
		Assert.True (dead);
		Wait (0.2f);
		Assert.False (dead);
	}

	[Fact]
	public void PlayResetsTheKillsAndLoadsTheGame ()
	{
		Application.LoadLevel (0);
		// A nonzero count shows that Play's click resets it.
		follow.zombiekilled = 4;
		GameObject.Find ("Play").SendMessage ("OnClick");
		Assert.Equal (0, follow.zombiekilled);
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (GameObject.Find ("PlayerJS"));
	}

	[Fact]
	public void InstructionsPanelIsHiddenShownAndClosed ()
	{
		Application.LoadLevel (0);
		var panel = GameObject.Find ("InstructionsPanel");
		// After one frame the panel is expected to be hidden.
		Wait (0.1f);
		Assert.False (panel.activeSelf);
		GameObject.Find ("Instructions").SendMessage ("OnClick");
		Assert.True (panel.activeSelf);
		GameObject.Find ("Close").SendMessage ("OnClick");
		Assert.False (panel.activeSelf);
	}

	[Fact]
	public void StoreButtonsOpenTheirPages ()
	{
		Application.LoadLevel (0);
		// The value written here differs from the URL expected below, so the test checks that this
		// field does not decide the page opened.
		GameObject.Find ("RateMe").GetComponent<RateMe> ().urlString = "set in the Inspector";
		Wait (0.1f);
		GameObject.Find ("RateMe").SendMessage ("OnClick");
		Assert.Equal ("market://details?id=com.example.zombieshooter3dat", Application.openedURL);
		GameObject.Find ("MoreGames").SendMessage ("OnClick");
		Assert.Equal ("https://play.google.com/store/apps/developer?id=Sample+Studio", Application.openedURL);
		GameObject.Find ("Download").SendMessage ("OnClick");
		Assert.Equal ("http://market.android.com/details?id=com.example.zombieshooter3d:at", Application.openedURL);
	}

	[Fact]
	public void BannerAtLoadAndBackKeyQuitsOrReturnsToTheMenu ()
	{
		var output = new StringWriter ();
		// The AdMob stub writes its banner line to standard output, which is captured here.
		Console.SetOut (output);
		Application.LoadLevel (0);
		Assert.Contains ("AdMob banner phone320x50 at BottomCenter", output.ToString ());
		// hasQuit is static, so an earlier test may have left it set.
		Application.hasQuit = false;
		Wait (0.5f);
		Assert.False (Application.hasQuit);
		Input.Press (KeyCode.Escape);
		Wait (0.1f);
		Assert.True (Application.hasQuit);

		output.GetStringBuilder ().Clear ();
		Application.LoadLevel (2);
		Assert.Contains ("AdMob banner phone320x50 at BottomCenter", output.ToString ());
		Wait (0.5f);
		Assert.Equal (2, Application.loadedLevel);
		Input.Press (KeyCode.Escape);
		Wait (0.1f);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ZombieWalksToThePlayerAndAttacksEachFrame ()
	{
		Application.LoadLevel (1);
		foreach (var o in Engine.objects)
			o.SetActive (o.name == "PlayerJS" || o.name == "Spawner1");
		var player = GameObject.Find ("PlayerJS").AddComponent<Player> ();
		Wait (0.2f);
		var zombie = GameObject.Find ("Zombie(Clone)");
		Assert.True (zombie.animation.IsPlaying ("walk1"));
		// The agent walks 3.5 units a second, so 3 s covers 10.5 units, more than Spawner1's 10
		// from the player at the origin.
		Wait (3);
		Assert.True (Vector3.Distance (zombie.transform.position, player.transform.position) < 2);
		Assert.True (zombie.animation.IsPlaying ("attack1"));
		int hits = player.hits;
		Wait (0.1f);
		// Two points of hits land within the single frame.
		Assert.Equal (hits + 2, player.hits);
	}

	[Fact]
	public void ZombieHitsWaitTheCooldownAndItsDeathCountsOnce ()
	{
		follow.zombiekilled = 0;
		Application.LoadLevel (1);
		Wait (0.2f);
		var zombie = GameObject.Find ("Zombie(Clone)");
		zombie.SendMessage ("Hit_b", 15);
		zombie.SendMessage ("Hit_b", 15);
		// Two hits at once leave 5 health, and 1.3 s later two more kill the zombie.
		Assert.Equal (5, zombie.GetComponent<follow> ().IAHealth);
		Wait (1.3f);
		zombie.SendMessage ("Hit_b", 15);
		zombie.SendMessage ("Hit_b", 15);
		Assert.True (zombie.animation.IsPlaying ("die"));
		Assert.Equal (1, follow.zombiekilled);
		StopsThenGoesTwoSecondsLater (zombie);
		// The kill is still counted once after the body is removed.
		Assert.Equal (1, follow.zombiekilled);
	}

	[Fact]
	public void BossBodyAndHeadShareOneHealthWithTheirOwnCooldowns ()
	{
		Application.LoadLevel (1);
		Wait (0.1f);
		var boss = GameObject.Find ("Boss");
		var body = GameObject.Find ("BossBody");
		var head = GameObject.Find ("BossHead");
		body.SendMessage ("Hit", 5);
		body.SendMessage ("Hit", 5);
		head.SendMessage ("Hit", 5);
		// Body and head hits come off one static health, which is 10 after three hits of 5.
		Assert.Equal (10, body1.IAHealth);
		Assert.False (body1.dead);
		Wait (1.3f);
		head.SendMessage ("Hit", 10);
		Assert.True (body1.dead);
		Assert.True (boss.animation.IsPlaying ("die"));
		StopsThenGoesTwoSecondsLater (boss);

		// The next game's boss starts with full health and chases.
		Application.LoadLevel (1);
		Wait (2.1f);
		boss = GameObject.Find ("Boss");
		Assert.True (boss.animation.IsPlaying ("walk1"));
		GameObject.Find ("BossBody").SendMessage ("Hit", 5);
		// A reading of 15 after one hit of 5 shows the new boss started from full health.
		Assert.Equal (15, body1.IAHealth);
	}

	[Fact]
	public void SpawnersSpawnAtOnceThenAgainAfterFifteenToFiftyNineSeconds ()
	{
		Application.LoadLevel (1);
		// 61 s in frames of 0.1 s is 610 frames.
		var spawns = Spawns (61, 0.1f, "Zombie(Clone)");
		for (int i = 1; i <= 16; i++) {
			var place = GameObject.Find ("Spawner" + i).transform.position;
			// Copies are matched to their spawner by exact position, so each copy must appear on
			// its spawner's spot.
			var times = spawns.Where (s => s.place.Equals (place)).Select (s => s.time).ToList ();
			Assert.Equal (0.1f, times [0], 3);
			Assert.InRange (times [1] - times [0], 15, 59.3f);
		}
	}

	[Fact]
	public void PickupsComeEveryFifteenSecondsNeverTwiceAtOnePoint ()
	{
		Application.LoadLevel (1);
		// Only the first 15 of the 20 points are expected to be used.
		var points = Enumerable.Range (1, 15).Select (i => GameObject.Find ("Point" + i).transform.position).ToList ();
		// This runs 1800 frames of 0.5 s; with a pickup every 15.5 s, 900 s holds about 58.
		var spawns = Spawns (900, 0.5f, "Health(Clone)", "Ammo(Clone)");
		Assert.InRange (spawns.Count, 55, 60);
		for (int i = 0; i < spawns.Count; i++) {
			Assert.Contains (spawns [i].place, points);
			if (i > 0) {
				Assert.Equal (15.5f, spawns [i].time - spawns [i - 1].time, 3);
				Assert.NotEqual (spawns [i - 1].place, spawns [i].place);
			}
		}
	}

	[Fact]
	public void GameOverShowsTheKillsAndTheTimeSurvived ()
	{
		Application.LoadLevel (1);
		Wait (0.1f);
		follow.zombiekilled = 0;
		foreach (var zombie in Engine.objects.Where (o => o.name == "Zombie(Clone)").Take (3).ToList ())
			zombie.SendMessage ("Hit_b", 20);
		// With the first frame, 1 + 1249 frames of 0.1 s make 125 s, which the screen shows as
		// "2:5". The three zombies hit for 20 each give the kill count of 3.
		Wait (124.9f);
		Application.LoadLevel (2);
		// The cursor lock is set before the frame, so the assertion below shows that a script
		// clears it.
		Screen.lockCursor = true;
		Wait (0.1f);
		Assert.Equal ("3", GameObject.Find ("Killed").GetComponent<TextMesh> ().text);
		Assert.Equal ("2:5", GameObject.Find ("Time").GetComponent<TextMesh> ().text);
		Assert.False (Screen.lockCursor);
	}

	[Fact]
	public void MenuLogoSpinsAndTheCameraOrbitsIt ()
	{
		Application.LoadLevel (0);
		Screen.lockCursor = true;
		var logo = GameObject.Find ("Logo").transform;
		var camera = GameObject.Find ("Camera").transform;
		Wait (1);
		Assert.False (Screen.lockCursor);
		Assert.Equal (20, logo.eulerAngles.z, 3);
		Assert.Equal (20, camera.eulerAngles.y, 3);
		// The example puts the camera 10 units in front of the logo, on the negative z axis.
		Assert.Equal (-10 * Math.Sin (20 * Math.PI / 180), camera.position.x, 3);
		Assert.Equal (-10 * Math.Cos (20 * Math.PI / 180), camera.position.z, 3);
	}

	[Fact]
	public void EffectsFadeScrollAnimateTurnAndExpire ()
	{
		Application.LoadLevel (1);
		var blood = GameObject.Find ("Blood");
		Wait (0.1f);
		// One frame of 0.1 s takes _AllPower from 2 to 1.4.
		Assert.Equal (2 - 0.1f * 3 * 2, blood.GetComponent<Renderer> ().material.GetFloat ("_AllPower"), 3);
		Assert.Equal (0.05f, GameObject.Find ("Fire").GetComponent<Renderer> ().materials [1].GetTextureOffset ("_MainTex").y, 3);
		var crowd = GameObject.Find ("Crowd").animation;
		Assert.Contains (crowd.playing, new [] { "idle", "walk1", "attack1" });
		Assert.InRange (crowd [crowd.playing].speed, 0.7f, 1.5f);
		Assert.InRange (GameObject.Find ("Idle").animation ["idle"].speed, 0.7f, 1.5f);
		var rock = GameObject.Find ("Rock").transform;
		Assert.NotEqual (0, rock.eulerAngles.y);
		Assert.InRange (rock.localScale.x, 1, 2);
		Assert.Equal (rock.localScale.x, rock.localScale.z);
		// The fan turns 9° in its one frame.
		Assert.Equal (9, GameObject.Find ("Fan").transform.eulerAngles.x, 3);
		// This picks a pickup copy that already exists after the first frame.
		var pickup = Engine.objects.First (o => o.name.EndsWith ("(Clone)") && o.GetComponent<AutoDestroy> ());
		Wait (4.8f);
		Assert.True (blood);
		Wait (0.3f);
		// Blood lives through 4.9 s and is gone by 5.2 s.
		Assert.False (blood);
		Wait (24.8f);
		Assert.True (pickup);
		Wait (0.3f);
		// The pickup lives to 30.0 s and is gone by 30.3 s.
		Assert.False (pickup);
	}
}
