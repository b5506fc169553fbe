/*
 * Runs the main menu scene: it switches panels, toggles sound and music with the settings saved in
 * PlayerPrefs, opens store and policy pages, quits, and shows ads. Awake finds the AdsController
 * by tag, initializes Unity Ads where supported, and restores the toggle states from two key
 * pairs. Start keeps the screen awake and shows only the menu panel. Each toggle handler writes
 * both keys of its pair, so the next Awake here, or the gameplay scene that reads the same sound
 * keys, sees one consistent state. The sound keys drive mainsource and the music keys drive
 * menubg.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Mainmenu_script : MonoBehaviour {

	AdsController _ads;
	public GameObject menu_panel;
	public GameObject rounds_panel;
	public GameObject setings_panel;
	public GameObject exit_panel;
	public GameObject level_panel;

	public GameObject sound_on, sound_off;
	public GameObject music_on, music_off;
	public AudioSource menubg, mainsource;
	public AudioClip btn_sound;


	void Awake () {

		// A GameObject tagged "AdsGameObject" with an AdsController must exist in the scene, or
		// this chained lookup fails in Awake.
		_ads = GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<AdsController>();

		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}


		// The gameplay scene can set the global listener volume to 0. Resetting it here means
		// muting in the menu depends only on the per-source volumes below.
		AudioListener.volume = 1;

		// On a fresh install both keys read 0, so neither branch runs and the icons and volume
		// keep their scene values. "volumeon" is tested first, so it wins if both keys were ever
		// 1.
		if (PlayerPrefs.GetInt ("volumeon") == 1) {
			sound_on.SetActive (true);
			sound_off.SetActive (false);
			mainsource.volume = 1;
		} else if (PlayerPrefs.GetInt ("volumeoff") == 1) {
			sound_on.SetActive (false);
			sound_off.SetActive (true);
			mainsource.volume = 0;
		} 

		// The music pair follows the same rule: both keys at 0 leaves menubg and its icons as the
		// scene set them.
		if (PlayerPrefs.GetInt ("musicvolon") == 1) {
			print ("vol on received");
			music_on.SetActive (true);
			music_off.SetActive (false);
			menubg.volume = 1;
		} else if (PlayerPrefs.GetInt ("musicvoloff") == 1) {
			print ("vol off received");
			music_on.SetActive (false);
			music_off.SetActive (true);
			menubg.volume = 0;
		}
	}

	void Start () {

		// Stops the device from dimming or sleeping while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		active_menu ();
	}

	void Update () {
	}

	/// <summary>
	/// Each active_* method turns on exactly one of the five panels and turns off the other four,
	/// so only one panel is visible at a time.
	/// </summary>
	public void active_menu(){
		menu_panel.SetActive (true);
		rounds_panel.SetActive (false);
		setings_panel.SetActive (false);
		exit_panel.SetActive (false);
		level_panel.SetActive (false);
	}
	public void active_rounds(){
		menu_panel.SetActive (false);
		rounds_panel.SetActive (true);
		setings_panel.SetActive (false);
		exit_panel.SetActive (false);
		level_panel.SetActive (false);
	}
	public void active_settings(){
		menu_panel.SetActive (false);
		rounds_panel.SetActive (false);
		setings_panel.SetActive (true);
		exit_panel.SetActive (false);
		level_panel.SetActive (false);
	}
	public void active_exit(){
		menu_panel.SetActive (false);
		rounds_panel.SetActive (false);
		setings_panel.SetActive (false);
		exit_panel.SetActive (true);
		level_panel.SetActive (false);
	}
	public void active_level(){
		menu_panel.SetActive (false);
		rounds_panel.SetActive (false);
		setings_panel.SetActive (false);
		exit_panel.SetActive (false);
		level_panel.SetActive (true);
	}

	/// <summary>
	/// Opens the external page first, then plays the click sound through mainsource.
	/// </summary>
	public void more_games(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
		mainsource.PlayOneShot (btn_sound);
	}
	public void rateus(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.archer.champion.action.warrior");
		mainsource.PlayOneShot (btn_sound);
	}
	public void privacypolicy(){
		Application.OpenURL ("https://privacy.example/policy");
		mainsource.PlayOneShot (btn_sound);
	}
	public void exit_yes(){
		Application.Quit ();
	}

	/// <summary>
	/// Sets "volumeon" to 1 and "volumeoff" to 0, so exactly one key of the pair is 1 for Awake and
	/// the gameplay scene to read.
	/// </summary>
	public void soundvol_on(){
		sound_off.SetActive (false);
		sound_on.SetActive (true);
		mainsource.volume = 1;
		PlayerPrefs.SetInt ("volumeon", 1);
		PlayerPrefs.SetInt ("volumeoff", 0);
		print (" value music on" + PlayerPrefs.GetInt ("volumeon"));
		print (" value music off" + PlayerPrefs.GetInt ("volumeoff"));
	}
	public void soundvol_off(){
		sound_off.SetActive (true);
		sound_on.SetActive (false);
		mainsource.volume = 0;
		PlayerPrefs.SetInt ("volumeoff", 1);
		PlayerPrefs.SetInt ("volumeon", 0);
		print (" value music on" + PlayerPrefs.GetInt ("volumeon"));
		print (" value music off" + PlayerPrefs.GetInt ("volumeoff"));
	}
	/// <summary>
	/// Mirrors the sound toggle but for the background music source and its own key pair.
	/// </summary>
	public void musicvol_on(){
		music_off.SetActive (false);
		music_on.SetActive (true);
		menubg.volume = 1;
		PlayerPrefs.SetInt ("musicvolon", 1);
		PlayerPrefs.SetInt ("musicvoloff", 0);
	}
	public void musicvol_off(){
		music_off.SetActive (true);
		music_on.SetActive (false);
		menubg.volume = 0;
		PlayerPrefs.SetInt ("musicvolon", 0);
		PlayerPrefs.SetInt ("musicvoloff", 1);
	}
	/// <summary>
	/// Returning to the menu also asks the AdsController for an interstitial.
	/// </summary>
	public void back2menu(){
		active_menu ();
		_ads.ShowInterstitialAd();
	}
	/// <summary>
	/// Closing the exit prompt shows a Unity Ads video only if one is ready. Either way the menu
	/// panel comes back.
	/// </summary>
	public void exit_no(){
		if (Advertisement.isReady ()) {
			Advertisement.Show ();
		} else {
		}
		active_menu ();
	}
}
