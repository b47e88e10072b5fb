// The start of the game: it does the engine's part. It builds each level from the game's scripts
// when that level is loaded, loads the menu (level 0), then reads a player's input from standard
// input, a command a line, and runs frames of 0.1 s. The README lists the commands.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Application.loader must be set before the first LoadLevel, because LoadLevel calls it to
	/// build level 0. The loop ends when a script calls Application.Quit or input runs out. An
	/// error on one line is printed and the loop goes on.
	/// </summary>
	public static void Main ()
	{
		Application.loader = Build;
		Application.LoadLevel (0);
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null) {
			try {
				Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				// Script methods are invoked through reflection, so their exceptions arrive
				// wrapped in a TargetInvocationException, and the inner one carries the script's
				// own message.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>
	/// Empty entries are dropped before this, so a blank line gives no words and falls to the null
	/// case. A command short of its arguments throws IndexOutOfRangeException, which Main prints.
	/// </summary>
	static void Run (string[] words)
	{
		switch (words.FirstOrDefault ()) {
		case "send":
			var target = GameObject.Find (words [1]);
			if (!target)
				throw new ArgumentException ("no active object " + words [1]);
			// The optional fourth word is parsed as a float, and the engine converts it to the
			// receiving method's parameter type, so "send Zombie(Clone) Hit_b 15" can reach an int
			// parameter.
			target.SendMessage (words [2], words.Length > 3 ? (object) float.Parse (words [3]) : null);
			break;
		case "key":
			Input.Press (Enum.Parse<KeyCode> (words [1]));
			break;
		case "wait":
			// Runs seconds × 10 frames of 0.1 s, rounded, so "wait 2.5" runs 25 frames. It stops
			// early once a script quits.
			for (int frame = 0; frame < Math.Round (float.Parse (words [1]) * 10) && !Application.hasQuit; frame++)
				Engine.RunFrame (0.1f);
			break;
		case "load":
			Application.LoadLevel (int.Parse (words [1]));
			break;
		case "show":
			foreach (var o in Engine.objects)
				Console.WriteLine (Show (o));
			break;
		case null:
			break;
		default:
			throw new ArgumentException ("unknown command " + words [0]);
		}
	}

	static string Show (GameObject o)
	{
		var line = o.name + (o.activeSelf ? " active" : " inactive") + " at " + o.transform.position
			+ " rotation " + o.transform.eulerAngles + " scale " + o.transform.localScale;
		var animation = o.animation;
		if (animation && animation.playing != null)
			line += " playing " + animation.playing + " at speed " + animation [animation.playing].speed.ToString ("F2");
		var text = o.GetComponent<TextMesh> ();
		if (text)
			line += " text \"" + text.text + "\"";
		var renderer = o.GetComponent<Renderer> ();
		// Each Material prints its set values as name=value pairs, which are joined here with " |
		// ".
		if (renderer)
			line += " materials " + string.Join (" | ", (object[]) renderer.materials);
		return line;
	}

	/// <summary>
	/// Builds the objects of a level, as the engine does from its scene.
	/// </summary>
	public static void Build (int level)
	{
		if (level == 0) {
			// The one panel object is handed to both Instructions and Close, so both buttons act
			// on the same object.
			var panel = new GameObject ("InstructionsPanel");
			new GameObject ("Play").AddComponent<play> ();
			new GameObject ("Instructions").AddComponent<Instructions> ().instructions = panel;
			new GameObject ("Close").AddComponent<Close> ().instructions = panel;
			new GameObject ("RateMe").AddComponent<RateMe> ();
			new GameObject ("MoreGames").AddComponent<MoreGames> ();
			new GameObject ("Download").AddComponent<DownloadANdroid> ();
			new GameObject ("Menu").AddComponent<AdBannerQuit> ();
			var logo = new GameObject ("Logo");
			logo.AddComponent<Rotator> ();
			var camera = new GameObject ("Camera");
			camera.transform.position = new Vector3 (0, 0, -10);
			// The camera starts 10 units from the logo on the negative z axis and is given the
			// logo's transform to turn about.
			camera.AddComponent<rotatearound> ().revolve = logo.transform;
		} else if (level == 1) {
			var player = new GameObject ("PlayerJS");
			new GameObject ("Clock").AddComponent<MSPFps_JS> ();
			var zombie = Prefab ("Zombie");
			var chase = zombie.AddComponent<follow> ();
			chase.agent = zombie.AddComponent<NavMeshAgent> ();
			zombie.AddComponent<Animation> ();
			// chase.anim and destroyme point at the template itself, and chase.agent at its own
			// agent, so Instantiate's remapping points each copy's fields at that copy instead.
			chase.anim = chase.destroyme = zombie;
			// instant1 to instant16 each spawn the zombie, from a circle 10 to 20 units about the player.
			for (int i = 1; i <= 16; i++) {
				var spawner = new GameObject ("Spawner" + i);
				// Angles step by 22.5° and the radius by 2/3. Spawner 4 sits at π/2 and 12 units,
				// about (0, 0, 12), and spawner 16 sits on the +x axis at 20 units.
				double angle = i * Math.PI / 8, distance = 10 + (i - 1) * 2 / 3.0;
				spawner.transform.position = new Vector3 ((float) (distance * Math.Cos (angle)), 0, (float) (distance * Math.Sin (angle)));
				// The script types are looked up by name in the assembly that holds play, so the
				// sixteen classes need no direct reference here.
				var script = spawner.AddComponent (typeof (play).Assembly.GetType ("instant" + i));
				// The first spawner takes the zombie in its z1 field, and the rest take it in z2.
				script.GetType ().GetField (i == 1 ? "z1" : "z2").SetValue (script, zombie);
				script.GetType ().GetField ("call").SetValue (script, true);
			}
			var boss = new GameObject ("Boss");
			boss.transform.position = new Vector3 (0, 0, -30);
			var bossChase = boss.AddComponent<follow1> ();
			bossChase.player = player.transform;
			bossChase.anim = boss;
			boss.AddComponent<NavMeshAgent> ();
			boss.AddComponent<Animation> ();
			new GameObject ("BossBody").AddComponent<body1> ().anim = boss;
			new GameObject ("BossHead").AddComponent<head1> ().anim = boss;
			var pickups = new GameObject ("Pickups").AddComponent<popHandB> ();
			pickups.health = Prefab ("Health");
			pickups.bullet = Prefab ("Ammo");
			// AutoDestroy goes on the inactive templates, so its Awake runs only on each copy.
			foreach (var prefab in new [] { pickups.health, pickups.bullet })
				prefab.AddComponent<AutoDestroy> ();
			for (int i = 1; i <= 20; i++) {
				var point = new GameObject ("Point" + i);
				// Points run along z = 8 from x = -27 (Point1) to x = 30 (Point20), 3 units apart.
				point.transform.position = new Vector3 (3 * i - 30, 0, 8);
				typeof (popHandB).GetField ("SpawnPoint" + i).SetValue (pickups, point.transform);
			}
			pickups.call = true;
			var blood = new GameObject ("Blood");
			blood.AddComponent<Renderer> ().materials = new [] { new Material () };
			blood.AddComponent<SM_TransRimShaderFader> ();
			blood.AddComponent<SM_destroyThisTimed> ();
			var fire = new GameObject ("Fire");
			fire.AddComponent<Renderer> ().materials = new [] { new Material (), new Material () };
			// Slot 1 is the second of the fire's two materials.
			fire.AddComponent<SM_UVScroller> ().targetMaterialSlot = 1;
			var crowd = new GameObject ("Crowd");
			crowd.AddComponent<Animation> ();
			crowd.AddComponent<SM_animRandomizer> ().animList = new [] { Clip ("idle"), Clip ("walk1"), Clip ("attack1") };
			var idle = new GameObject ("Idle");
			// Setting clip also makes "idle" the playing clip.
			idle.AddComponent<Animation> ().clip = Clip ("idle");
			idle.AddComponent<SM_animSpeedRandomizer> ();
			var rock = new GameObject ("Rock");
			rock.AddComponent<SM_randomRotation> ();
			rock.AddComponent<SM_randomScale> ();
			new GameObject ("Fan").AddComponent<SM_rotateThis> ();
		} else if (level == 2) {
			var hud = new GameObject ("Hud").AddComponent<SurvivalHud> ();
			hud.killed = new GameObject ("Killed").AddComponent<TextMesh> ();
			hud.timesurvived = new GameObject ("Time").AddComponent<TextMesh> ();
			hud.gameObject.AddComponent<AdBannerMenuReturn> ();
		} else
			throw new ArgumentException ("no level " + level);
	}

	/// <summary>
	/// An object kept inactive, so that only its copies run.
	/// </summary>
	static GameObject Prefab (string name)
	{
		var prefab = new GameObject (name);
		// The object is deactivated right after construction, while it holds only its Transform,
		// so no script's Awake has run on it.
		prefab.SetActive (false);
		return prefab;
	}

	static AnimationClip Clip (string name)
	{
		return new AnimationClip { name = name };
	}
}
