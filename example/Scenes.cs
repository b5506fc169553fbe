/*
 * Builds the objects of a scene by name, with the fields of each script wired. Engine.Load calls
 * Build while Engine.building is set, so SetActive wakes nothing here; Load runs Awake and
 * OnEnable on the active objects once Build returns. Objects are registered in creation order,
 * which decides what FindObjectOfType and the console's lookup return first.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects with their fields wired, as the editor saved them.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Every name except MainMenu, including each archeryscene variant, builds the same archery
	/// layout.
	/// </summary>
	public static void Build (string name) {
		if (name == "MainMenu") {
			MainMenu ();
		} else {
			Archery ();
		}
	}

	/// <summary>
	/// The parent is set before SetActive, so activeInHierarchy already sees a hidden parent.
	/// </summary>
	static GameObject Go (string name, GameObject parent = null, bool active = true) {
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.SetActive (active);
		return g;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static void MainMenu () {
		Go ("Ads").AddComponent<AdsController> ().gameObject.tag = "AdsGameObject";
		var music = Go ("menu music").AddComponent<AudioSource> ();
		var main = Go ("main source").AddComponent<AudioSource> ();
		var canvas = Go ("Canvas");
		// Only the menu panel starts shown; the other five panels are canvas children built
		// hidden.
		var panels = new ClsPanels {
			MainMenu = Go ("menu", canvas), Rounds = Go ("rounds", canvas, false), Levels = Go ("levels", canvas, false),
			Settings = Go ("settings", canvas, false), Exit = Go ("exit", canvas, false), GamePlay = Go ("gameplay", canvas, false)
		};
		// Several scripts share the canvas, and those added earlier come first when a lookup takes
		// the first match.
		var menu = canvas.AddComponent<Mainmenu_script> ();
		menu.menu_panel = panels.MainMenu;
		menu.rounds_panel = panels.Rounds;
		menu.level_panel = panels.Levels;
		menu.setings_panel = panels.Settings;
		menu.exit_panel = panels.Exit;
		menu.sound_on = Go ("sound_on", panels.Settings);
		menu.sound_off = Go ("sound_off", panels.Settings, false);
		menu.music_on = Go ("music_on", panels.Settings);
		menu.music_off = Go ("music_off", panels.Settings, false);
		menu.menubg = music;
		menu.mainsource = main;
		menu.btn_sound = Clip ("button");
		// UiManager is given the same panels, audio source and button clip as the menu script.
		var ui = canvas.AddComponent<UiManager> ();
		ui.Ui = new ClsUi { Panels = panels };
		ui.mainsource = main;
		ui.btn_sound = menu.btn_sound;
		ui.load_img = Go ("loading", canvas, false);
		ui.loading = ui.load_img.AddComponent<Image> ();
		// Image starts with a fill of 1, so the loading bar is reset to empty here.
		ui.loading.fillAmount = 0;
		var rounds = canvas.AddComponent<rounds_script> ();
		rounds.rounds_panel = panels.Rounds;
		rounds.levelpanels = new GameObject [5];
		canvas.AddComponent<levels_script> ();
		canvas.AddComponent<forround_prefs> ();
		// Finds the non-public instance method by its ContextMenu label, not by its name; First
		// throws if no method has that label.
		var getPersonalData = typeof (locks_script).GetMethods (BindingFlags.Instance | BindingFlags.NonPublic)
			.First (m => m.GetCustomAttribute<ContextMenuAttribute> ()?.menuItem == "Get Personal Data");
		// Five rounds of ten levels: each round gets a button with an Img_Lock child on the rounds
		// panel, and a hidden level panel holding ten buttons that each have an Img_Lock child.
		for (int round = 0; round < 5; round++) {
			var roundButton = Go ("Btn_Round" + (round + 1), panels.Rounds);
			roundButton.AddComponent<Button> ();
			roundButton.AddComponent<roundslock_script> ().Img_Lock = Go ("Img_Lock", roundButton);
			// Panel index equals the round index, so round 2's levels are in levelpanels [2].
			rounds.levelpanels [round] = Go ("round" + (round + 1) + " levels", panels.Levels, false);
			for (int level = 0; level < 10; level++) {
				var levelButton = Go ("Btn_Level" + (level + 1), rounds.levelpanels [round]);
				levelButton.AddComponent<Button> ();
				Go ("Img_Lock", levelButton);
				// The method runs here, before Awake, because Load wakes components only after the
				// build has finished.
				getPersonalData.Invoke (levelButton.AddComponent<locks_script> (), null);
			}
		}
		var bows = Go ("selectbows", panels.MainMenu).AddComponent<selectbows> ();
		// Seven bows, with only bow0 shown at first.
		bows.bows = Enumerable.Range (0, 7).Select (i => Go ("bow" + i, bows.gameObject, i == 0)).ToArray ();
		// Six locks, all shown, one for each of bows 1 to 6: locks [i] belongs to bow i + 1.
		bows.locks = Enumerable.Range (1, 6).Select (i => Go ("lock" + i, bows.gameObject)).ToArray ();
	}

	/// <summary>
	/// The result and pause panels start hidden under the canvas; only the gameplay panel is shown.
	/// </summary>
	static void Archery () {
		var source = Go ("audio").AddComponent<AudioSource> ();
		var canvas = Go ("Canvas");
		var gui = canvas.AddComponent<gameplaY_gui> ();
		gui.gameplay_panel = Go ("gameplay", canvas);
		gui.levelcomp_panel = Go ("level complete", canvas, false);
		gui.levelfail_panel = Go ("level fail", canvas, false);
		gui.pause_panel = Go ("pause", canvas, false);
		gui.mainsource = source;
		gui.btn_sound = Clip ("button");
		gui.fail_sound = Clip ("fail");
		var score = canvas.AddComponent<score_counter> ();
		// The three score texts sit on the gameplay panel, so they are hidden whenever that panel
		// is hidden.
		score.t = Go ("score", gui.gameplay_panel).AddComponent<Text> ();
		score.turn_txt = Go ("arrows", gui.gameplay_panel).AddComponent<Text> ();
		score.t3 = Go ("hint", gui.gameplay_panel).AddComponent<Text> ();
		score.access = gui;
		score.mainsource = source;
		score.btn_sound = gui.btn_sound;
		Go ("bow").AddComponent<WeaponBehavior> ();
		var levels = Go ("levels").AddComponent<levels_func> ();
		levels.board = Go ("board", levels.gameObject);
		levels.anim = levels.board.AddComponent<Animation> ();
		// The five stands all start hidden.
		levels.stands = Enumerable.Range (1, 5).Select (i => Go ("stand" + i, levels.gameObject, false)).ToArray ();
		var camera = Go ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		// The pitch of 30 is above maxx 20, so the tests expect (20, 0, 0) once the scene has run
		// its frames.
		camera.transform.localEulerAngles = new Vector3 (30, 15, 5);
		var restrict = camera.AddComponent<cube_restrict> ();
		restrict.minx = 0;
		restrict.maxx = 20;
	}
}
