/*
 * Runs the in-level UI: pause, level complete and level failed panels, scene changes, progress
 * unlocks and Unity Ads. Start initializes ads, restores the time scale, keeps the screen awake,
 * applies the sound setting from the keys the menu writes, and caches LevelNum. score_counter
 * calls call() when ammo hits zero, which blocks pausing, and later calls active_levelcom or
 * active_levelfail. Completing a level raises LevelsUnlocked and sets the bow flags that
 * selectbows reads to remove locks.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class gameplaY_gui : MonoBehaviour {

	int index;
	public GameObject levelfail_panel, levelcomp_panel, pause_panel, gameplay_panel;
	public AudioSource mainsource;
	public AudioClip btn_sound, fail_sound;
	private GameObject turnoff;
	/// <summary>
	/// Gates active_pause, where true allows pausing. call() clears it, and restart2 and next set
	/// it again.
	/// </summary>
	private bool pause_state;
	// Use this for initialization
	void Start () {

		pause_state = true;

		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if (PlayerPrefs.GetInt ("volumeon") == 1) {
			Debug.Log ("ON");
			// Unlike the menu, this also sets the global listener volume, which the menu's Awake
			// resets to 1.
			AudioListener.volume = 1;
			mainsource.volume = 1;
		} else if (PlayerPrefs.GetInt ("volumeoff") == 1) {
			Debug.Log ("Off");
			AudioListener.volume = 0;
			mainsource.volume = 0;
		} 

		// The level number is cached here and advanced by next().
		index = PlayerPrefs.GetInt ("LevelNum");

	}

	// Update is called once per frame
	void Update () {

	
	}

	public void active_gameplay(){
		// Restores normal time after a pause and shows only the gameplay panel.
		Time.timeScale=1;

		gameplay_panel.SetActive (true);
		levelcomp_panel.SetActive (false);
		levelfail_panel.SetActive (false);
		pause_panel.SetActive (false);

	}
	public void active_levelcom(){
		
		// The ad is deferred one second through Invoke, so the panel appears first.
		Invoke ("forunityadd", 1f);
		levelcomp_panel.SetActive (true);
		levelfail_panel.SetActive (false);
		pause_panel.SetActive (false);

		// LevelsUnlocked only grows. For example, finishing level 5 with LevelsUnlocked 5 makes it
		// 6, while with LevelsUnlocked 9 nothing changes.
		if (PlayerPrefs.GetInt ("LevelsUnlocked") <= PlayerPrefs.GetInt ("LevelNum")) {
			PlayerPrefs.SetInt ("LevelsUnlocked", PlayerPrefs.GetInt ("LevelNum") + 1);
		}

		Debug.Log ("Level Passed: " + PlayerPrefs.GetInt ("LevelsUnlocked"));

		// Bows unlock only when the count exactly hits one of these thresholds.
		if (PlayerPrefs.GetInt ("LevelsUnlocked") == 6) {
			// For example, finishing level 5 for the first time sets LevelsUnlocked to 6, which
			// unlocks bow1. Replays never re-trigger, because the count no longer rises.
			PlayerPrefs.SetInt ("bow1", 1);
		} else if (PlayerPrefs.GetInt ("LevelsUnlocked") == 11) {
			PlayerPrefs.SetInt ("bow2", 1);
		} else if (PlayerPrefs.GetInt ("LevelsUnlocked") == 16) {
			PlayerPrefs.SetInt ("bow3", 1);
		} else if (PlayerPrefs.GetInt ("LevelsUnlocked") == 21) {
			PlayerPrefs.SetInt ("bow4", 1);
		} else if (PlayerPrefs.GetInt ("LevelsUnlocked") == 31) {
			PlayerPrefs.SetInt ("bow5", 1);
		} else if (PlayerPrefs.GetInt ("LevelsUnlocked") == 38) {
			PlayerPrefs.SetInt ("bow6", 1);
		}
	}
	public void active_levelfail(){
		
		Invoke ("forunityadd", 1f);
		mainsource.PlayOneShot (fail_sound);
		levelcomp_panel.SetActive (false);
		levelfail_panel.SetActive (true);
		pause_panel.SetActive (false);

	}
	public void active_pause(){
		if (pause_state) {
			mainsource.PlayOneShot (btn_sound);
			// A time scale of 0 freezes time-based updates until active_gameplay sets it back to
			// 1.
			Time.timeScale = 0;
			levelcomp_panel.SetActive (false);
			levelfail_panel.SetActive (false);
			pause_panel.SetActive (true);
		}
	}
	public void home(){
		mainsource.PlayOneShot (btn_sound);
		UnityEngine.Application.LoadLevel ("MainMenu");
	}
	public void next(){
		mainsource.PlayOneShot (btn_sound);
		PlayerPrefs.SetInt ("levelcompleted", 1);
		// Advances the cached level and reloads the current scene, so levels_func places the board
		// for the new LevelNum.
		index++;
		PlayerPrefs.SetInt ("LevelNum", index);
		pause_state = true;
		UnityEngine.Application.LoadLevel (SceneManager.GetActiveScene ().name);
	}
	public void resume_game(){
		mainsource.PlayOneShot (btn_sound);
	}

	public void menu_load(){
		UnityEngine.Application.LoadLevel ("MainMenu");
	}
	void forunityadd(){
		if (Advertisement.isReady ()) {
			Advertisement.Show ();
		} else {
		}
		// Clears any further pending calls, so a second Invoke scheduled within the same second
		// does not show another ad.
		CancelInvoke ("forunityadd");
	}
	public void call(){
		pause_state = false;
	}
	public void restart2(){
		pause_state = true;
	}
}
