/*
 * Tests the game through the example's typed lines and scenes. All state is static (the Engine,
 * Console output, PlayerPrefs, Time.timeScale), so parallel runs are turned off. xUnit builds a
 * new instance for each test, and the constructor captures output, clears PlayerPrefs and loads a
 * fresh MainMenu. Run feeds lines through Program.Line and returns only what they printed, Play
 * enters a level through UiManager, and the assertions read script fields or the captured text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each part of the game, driven through the example's scenes and typed lines from a fresh MainMenu.
/// </summary>
public class GameTests {

	/// <summary>
	/// Everything Console prints goes here once the constructor sets it as Console.Out, including
	/// the engine's scene, sound and ad lines.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
		// PlayerPrefs are cleared before Start, so every test begins as a first run and the menu
		// seeds its keys.
		PlayerPrefs.DeleteAll ();
		Program.Start ();
	}

	string Run (params string[] lines) {
		// Clearing the buffer first means the returned text holds only what these lines and their
		// frames printed.
		output.GetStringBuilder ().Clear ();
		foreach (var line in lines) {
			Program.Line (line);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Returns the first active component of type T in Objects order, or null.
	/// </summary>
	static T Get<T> () where T : Component {
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	void Play (int round, int level) {
		// "wait 1" runs ten more frames after the selection, which the tests treat as enough for
		// the level's scene to finish loading.
		Run ("UiManager FncSelectRound " + round, "UiManager FncSelectLevel " + level, "wait 1");
	}

	string Shoot (int shots) {
		// Each shot is its own line, so one frame passes after every shot.
		return Run (Enumerable.Repeat ("WeaponBehavior FncShoot", shots).ToArray ());
	}

	[Fact]
	public void MenuPanelsShowOneAtATime () {
		var menu = Get<Mainmenu_script> ();
		var panels = new[] { menu.menu_panel, menu.rounds_panel, menu.setings_panel, menu.exit_panel, menu.level_panel };
		Assert.Equal (new[] { true, false, false, false, false }, panels.Select (p => p.activeSelf));
		// Each method is expected to leave only the panel at its index shown, and active_menu runs
		// last to return to index 0.
		foreach (var (method, shown) in new[] { ("active_rounds", 1), ("active_settings", 2), ("active_exit", 3), ("active_level", 4), ("active_menu", 0) }) {
			Run ("Mainmenu_script " + method);
			Assert.Equal (Enumerable.Range (0, 5).Select (i => i == shown), panels.Select (p => p.activeSelf));
		}
	}

	[Fact]
	public void SoundAndMusicAreSavedAsPairsAndRestoredOnTheNextLoad () {
		Func<(int, int, int, int)> keys = () => (PlayerPrefs.GetInt ("volumeon"), PlayerPrefs.GetInt ("volumeoff"), PlayerPrefs.GetInt ("musicvolon"), PlayerPrefs.GetInt ("musicvoloff"));
		Func<Mainmenu_script, (bool, bool, float, bool, bool, float)> toggles = menu => (menu.sound_on.activeSelf, menu.sound_off.activeSelf, menu.mainsource.volume, menu.music_on.activeSelf, menu.music_off.activeSelf, menu.menubg.volume);
		Run ("Mainmenu_script soundvol_off", "Mainmenu_script musicvol_off");
		// The keys hold on/off pairs: turning both off gives volumeon 0, volumeoff 1, musicvolon 0
		// and musicvoloff 1.
		Assert.Equal ((0, 1, 0, 1), keys ());
		// Reloading keeps PlayerPrefs, so the saved off state is expected back on the toggles and
		// on both source volumes.
		Program.Start ();
		Assert.Equal ((false, true, 0f, false, true, 0f), toggles (Get<Mainmenu_script> ()));
		Run ("Mainmenu_script soundvol_on", "Mainmenu_script musicvol_on");
		Assert.Equal ((1, 0, 1, 0), keys ());
		Assert.Equal ((true, false, 1f, true, false, 1f), toggles (Get<Mainmenu_script> ()));
	}

	[Fact]
	public void SoundOffSilencesTheArcherySceneUntilTheMenuLoads () {
		Run ("Mainmenu_script soundvol_off");
		Play (0, 1);
		// With sound off, the archery scene is expected to mute both the listener and its own
		// source.
		Assert.Equal ((0f, 0f), (AudioListener.volume, Get<gameplaY_gui> ().mainsource.volume));
		Run ("gameplaY_gui menu_load");
		Assert.Equal ("MainMenu", Engine.Scene);
		// The listener volume is static, so it is expected back at 1 once the menu has loaded.
		Assert.Equal (1f, AudioListener.volume);
	}

	[Fact]
	public void LinksOpenWithTheButtonSoundAndExitQuitsOrReturns () {
		var said = Run ("Mainmenu_script more_games", "Mainmenu_script rateus", "Mainmenu_script privacypolicy");
		// Splitting on a string that occurs n times gives n + 1 pieces, so 3 means each link was
		// opened once.
		Assert.Equal (3, said.Split ("URL opened: https://").Length - 1);
		Assert.Equal (3, said.Split ("Sound button played").Length - 1);
		Run ("Mainmenu_script active_exit");
		// Leaving the exit panel with exit_no is expected to show the other ad and return to the
		// menu panel.
		Assert.Contains ("Unity ad shown", Run ("Mainmenu_script exit_no"));
		Assert.True (Get<Mainmenu_script> ().menu_panel.activeSelf);
		Assert.Contains ("Quit", Run ("Mainmenu_script exit_yes"));
		// Application.Quit only sets Engine.Quit, so the test process keeps running.
		Assert.True (Engine.Quit);
	}

	[Fact]
	public void Back2menuAndLevelSelectShowTheInterstitial () {
		Run ("Mainmenu_script active_settings");
		Assert.Contains ("Interstitial ad shown", Run ("Mainmenu_script back2menu"));
		Assert.True (Get<Mainmenu_script> ().menu_panel.activeSelf);
		Assert.Contains ("Interstitial ad shown", Run ("UiManager FncSelectRound 0", "UiManager FncSelectLevel 1"));
	}

	[Fact]
	public void FirstRunSeedsProgressOnceAndStartShowsTheMenu () {
		// The first run is expected to seed LevelNum, LevelsUnlocked and FirstRun to 1.
		Assert.Equal ((1, 1, 1), (PlayerPrefs.GetInt ("LevelNum"), PlayerPrefs.GetInt ("LevelsUnlocked"), PlayerPrefs.GetInt ("FirstRun")));
		var panels = Get<UiManager> ().Ui.Panels;
		Assert.Equal (new[] { true, false, false, false, false, false }, new[] { panels.MainMenu, panels.Rounds, panels.Levels, panels.Settings, panels.Exit, panels.GamePlay }.Select (p => p.activeSelf));
		// After the reload, 7 survives because FirstRun is already 1, so the seed runs once only.
		PlayerPrefs.SetInt ("LevelsUnlocked", 7);
		Program.Start ();
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelsUnlocked"));
	}

	[Fact]
	public void RoundAndLevelSelectStoreTheLevelAndLoadItsScene () {
		// UiManager stores the round, and rounds_script shows that round's level panel once the
		// level panel is visible.
		Run ("UiManager FncSelectRound 2", "Mainmenu_script active_level", "rounds_script FncSelectRound 2");
		var rounds = Get<rounds_script> ();
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedRound"));
		Assert.True (rounds.levelpanels [2].activeInHierarchy);
		Run ("rounds_script activerounds");
		Assert.Equal ((true, false), (rounds.rounds_panel.activeSelf, rounds.levelpanels [2].activeSelf));
		Run ("rounds_script active_menu");
		Assert.False (rounds.rounds_panel.activeSelf);
		var ui = Get<UiManager> ();
		// Round 2, level 3 is stored as LevelNum 23 (2 × 10 + 3). One frame later the loading
		// image is shown full, but MainMenu is still loaded.
		Run ("UiManager FncSelectLevel 3", "wait 0.1");
		Assert.Equal ((23, true, 1f, "MainMenu"), (PlayerPrefs.GetInt ("LevelNum"), ui.load_img.activeSelf, ui.loading.fillAmount, Engine.Scene));
		// The frame of this line completes the load, and round 2 maps to archeryscene3.
		Run ("wait 0");
		Assert.Equal ("archeryscene3", Engine.Scene);
	}

	[Theory]
	[InlineData (0, "archeryscene")]
	[InlineData (1, "archeryscene2")]
	[InlineData (3, "archeryscene4")]
	[InlineData (4, "archeryscene5")]
	[InlineData (5, "MainMenu")]
	public void EachRoundLoadsItsOwnSceneAndNoOtherLoadsAny (int round, string scene) {
		// Round r is expected to load BuildOrder entry r + 1; round 5 has no entry, so MainMenu
		// stays.
		Play (round, 1);
		Assert.Equal (scene, Engine.Scene);
	}

	/// <summary>
	/// With ten levels per round, LevelsUnlocked 10 opens only the first round, while 11 also opens
	/// the second round and its first level.
	/// </summary>
	[Theory]
	[InlineData (10, false)]
	[InlineData (11, true)]
	public void LocksFollowLevelsUnlockedWhenTheirPanelShows (int unlocked, bool secondRoundOpen) {
		PlayerPrefs.SetInt ("LevelsUnlocked", unlocked);
		Run ("Mainmenu_script active_rounds");
		// Objects keeps build order, so list index equals round index, and a lock image is
		// expected exactly where its button is not interactable.
		var roundButtons = Engine.Objects.Where (g => g.activeInHierarchy && g.GetComponent<roundslock_script> ()).ToList ();
		Assert.Equal (new[] { true, secondRoundOpen, false, false, false }, roundButtons.Select (g => g.GetComponent<Button> ().interactable));
		Assert.All (roundButtons, g => Assert.NotEqual (g.GetComponent<Button> ().interactable, g.GetComponent<roundslock_script> ().Img_Lock.activeSelf));
		Run ("UiManager FncSelectRound 1", "Mainmenu_script active_level", "rounds_script FncSelectRound 1");
		var levelButtons = Engine.Objects.Where (g => g.activeInHierarchy && g.GetComponent<locks_script> ()).ToList ();
		Assert.Equal (Enumerable.Range (0, 10).Select (i => i == 0 && secondRoundOpen), levelButtons.Select (g => g.GetComponent<Button> ().interactable));
		Assert.All (levelButtons, g => Assert.NotEqual (g.GetComponent<Button> ().interactable, g.GetComponent<locks_script> ().Img_Lock.activeSelf));
	}

	[Fact]
	public void BowSelectorWrapsSavesAndHidesTheLocksOfUnlockedBows () {
		var bows = Get<selectbows> ();
		Func<int[]> shown = () => Enumerable.Range (0, 7).Where (i => bows.bows [i].activeSelf).ToArray ();
		// Going left from bow 0 wraps to 6, and going right from 6 wraps to 0; each step saves
		// activebow.
		Run ("selectbows left");
		Assert.Equal (new[] { 6 }, shown ());
		Assert.Equal (6, PlayerPrefs.GetInt ("activebow"));
		Run ("selectbows right");
		Assert.Equal (new[] { 0 }, shown ());
		Assert.Equal (0, PlayerPrefs.GetInt ("activebow"));
		// This moves to bow 1, so after the reload bow 1 is shown; bow2 set to 1 hides locks [1],
		// the lock of bow 2.
		Run ("selectbows right");
		PlayerPrefs.SetInt ("bow2", 1);
		Program.Start ();
		bows = Get<selectbows> ();
		Assert.Equal (new[] { 1 }, shown ());
		Assert.Equal (new[] { true, false, true, true, true, true }, bows.locks.Select (l => l.activeSelf));
	}

	[Fact]
	public void AltControlRDeletesEveryKey () {
		// Alt and Control without R are expected to delete nothing.
		Run ("keys LeftAlt LeftControl");
		Assert.Equal (1, PlayerPrefs.GetInt ("FirstRun"));
		Assert.Contains ("PlayerPrefs are deleted", Run ("keys LeftAlt LeftControl R"));
		Assert.Equal (0, PlayerPrefs.GetInt ("FirstRun"));
	}

	[Fact]
	public void EnableDisableGosShowsAndHidesEach () {
		var panels = Get<UiManager> ().Ui.Panels;
		// This is called directly, with no frame, so the result is already visible.
		Get<UiManager> ().FncEnableDisableGos (new ClsEnableDisableGos { ShowGos = new[] { panels.Settings, panels.Exit }, HideGos = new[] { panels.MainMenu } });
		Assert.Equal ((true, true, false), (panels.Settings.activeSelf, panels.Exit.activeSelf, panels.MainMenu.activeSelf));
	}

	/// <summary>
	/// Each row gives a round, a level, the expected board z to three decimals, the one stand
	/// shown, and the first animation line printed while entering the level, or none.
	/// </summary>
	[Theory]
	[InlineData (0, 1, 52.399f, 0, null)]
	[InlineData (0, 4, 48.899f, 0, null)]
	[InlineData (0, 7, 49.399f, 1, "levels11to20")]
	[InlineData (1, 2, 49.899f, 1, "levels11to20")]
	[InlineData (1, 5, 50.399f, 1, "levels11to20")]
	[InlineData (2, 4, 48.899f, 2, "levels21to30")]
	[InlineData (3, 1, 52.399f, 3, "levels31to40")]
	[InlineData (4, 10, 47.899f, 4, "levels41to50")]
	public void BoardStandAndAnimationFollowTheLevel (int round, int level, float z, int stand, string animation) {
		Play (round, level);
		var levels = Get<levels_func> ();
		Assert.Equal (z, levels.board.transform.position.z, 3);
		Assert.Equal (Enumerable.Range (0, 5).Select (i => i == stand), levels.stands.Select (s => s.activeSelf));
		// output was cleared by Play's Run, so it holds only the lines printed while entering the
		// level.
		Assert.Equal (animation == null ? "" : "Animation " + animation + " played on board", output.ToString ().Split ('\n').FirstOrDefault (l => l.StartsWith ("Animation"))?.Trim () ?? "");
	}

	[Fact]
	public void ShotsSpendArrowsAndTheResultComesTwoThenOnePointTwoSecondsAfterTheLast () {
		Play (0, 1);
		Shoot (4);
		Run ("score_counter FncIncreaseScore 25");
		var score = Get<score_counter> ();
		// The pass mark is 40, so 25 points leave "15" more needed, and four shots leave "1 /5".
		Assert.Equal ((" 25", "1 /5", "15  More points required to clear"), (score.t.text, score.turn_txt.text, score.t3.text));
		Shoot (2);
		// The second shot finds ammo at 0 and does nothing, so only five arrows carry the Usable
		// tag.
		Assert.Equal (("0 /5", 5), (score.turn_txt.text, GameObject.FindGameObjectsWithTag ("Usable").Length));
		var gui = Get<gameplaY_gui> ();
		// 28 frames are one short of the result; the frame of the next line shows the fail panel.
		Run ("wait 2.8");
		Assert.False (gui.levelfail_panel.activeSelf);
		Run ("wait 0");
		Assert.True (gui.levelfail_panel.activeSelf);
	}

	/// <summary>
	/// 40 points passes and 39 leaves 1 short; the hint is expected to be empty on a pass.
	/// </summary>
	[Theory]
	[InlineData (40, true)]
	[InlineData (39, false)]
	public void PassMarkIsFortyAndEitherResultShowsAnAdASecondLater (int points, bool passed) {
		Play (0, 1);
		Run ("score_counter FncIncreaseScore " + points);
		Shoot (4);
		Assert.Equal (passed ? "" : "1  More points required to clear", Get<score_counter> ().t3.text);
		// The fifth shot plus 32 frames shows the result panel but no ad; ten frames later the ad
		// is expected.
		var said = Shoot (1) + Run ("wait 3.2");
		var gui = Get<gameplaY_gui> ();
		Assert.Equal ((passed, !passed), (gui.levelcomp_panel.activeSelf, gui.levelfail_panel.activeSelf));
		Assert.Equal (!passed, said.Contains ("Sound fail played"));
		Assert.DoesNotContain ("Unity ad shown", said);
		Assert.Contains ("Unity ad shown", Run ("wait 1"));
	}

	/// <summary>
	/// Each row gives a 1-based level, the LevelsUnlocked before it, the value expected after, and
	/// the bow expected unlocked (0 for none): 5 gives 6 and bow 1, 37 gives 38 and bow 6, and a
	/// higher value such as 10 stays.
	/// </summary>
	[Theory]
	[InlineData (5, 1, 6, 1)]
	[InlineData (6, 1, 7, 0)]
	[InlineData (3, 10, 10, 0)]
	[InlineData (37, 37, 38, 6)]
	public void LevelCompleteRaisesProgressAndUnlocksABowAtItsExactThreshold (int level, int unlocked, int unlockedAfter, int bow) {
		// A 1-based level becomes a round and level: 37 gives round (37 − 1) / 10 = 3 and level 36
		// % 10 + 1 = 7.
		Play ((level - 1) / 10, (level - 1) % 10 + 1);
		// This is set after the scene has loaded, so it is the value active_levelcom sees.
		PlayerPrefs.SetInt ("LevelsUnlocked", unlocked);
		Run ("gameplaY_gui active_levelcom");
		Assert.Equal (unlockedAfter, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Equal (Enumerable.Range (1, 6).Where (i => i == bow), Enumerable.Range (1, 6).Where (i => PlayerPrefs.GetInt ("bow" + i) == 1));
	}

	[Fact]
	public void PauseResumeRestartNextAndHome () {
		Play (0, 2);
		var gui = Get<gameplaY_gui> ();
		Run ("gameplaY_gui active_pause");
		// Pausing sets the timeScale to 0, which also stops Engine.time, so invokes that are
		// waiting do not come due.
		Assert.Equal ((0f, true), (Time.timeScale, gui.pause_panel.activeSelf));
		Run ("gameplaY_gui active_gameplay");
		Assert.Equal ((1f, false), (Time.timeScale, gui.pause_panel.activeSelf));
		Run ("score_counter FncIncreaseScore 10");
		Shoot (5);
		Run ("gameplaY_gui active_pause");
		// With every arrow spent, pausing is expected to leave the pause panel hidden.
		Assert.False (gui.pause_panel.activeSelf);
		Run ("score_counter restart", "gameplaY_gui restart2");
		var score = Get<score_counter> ();
		// Restart is expected to reset the score and arrows and hide the shot arrows, which
		// FindGameObjectsWithTag skips because they are inactive.
		Assert.Equal ((" 0", "5 /5", 0), (score.t.text, score.turn_txt.text, GameObject.FindGameObjectsWithTag ("Usable").Length));
		Run ("gameplaY_gui active_pause");
		Assert.True (gui.pause_panel.activeSelf);
		Run ("gameplaY_gui active_gameplay");
		Assert.Contains ("Scene archeryscene loaded", Run ("gameplaY_gui next"));
		// next from level 2 is expected to store LevelNum 3 and reload archeryscene.
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelNum"));
		Assert.Equal (51.399f, Get<levels_func> ().board.transform.position.z, 3);
		Run ("gameplaY_gui home");
		Assert.Equal ("MainMenu", Engine.Scene);
	}

	[Fact]
	public void CameraPitchIsClampedAndYawAndRollZeroedEveryFrame () {
		Play (0, 1);
		var camera = Camera.main.transform;
		// The pitch is clamped to maxx 20, and the yaw and roll are zeroed.
		Assert.Equal ("(20, 0, 0)", camera.localEulerAngles.ToString ());
		camera.localEulerAngles = new Vector3 (10, 40, 3);
		Run ("wait 0");
		Assert.Equal ("(10, 0, 0)", camera.localEulerAngles.ToString ());
		Get<cube_restrict> ().minx = -10;
		camera.localEulerAngles = new Vector3 (-5, 0, 0);
		Run ("wait 0");
		// -5 is stored wrapped as 355, and with minx -10 it is expected to be kept rather than
		// clamped.
		Assert.Equal ("(355, 0, 0)", camera.localEulerAngles.ToString ());
	}
}
