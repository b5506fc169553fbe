/*
 * Drives the menu UI in scene 0 and the gameplay panel in scene 1, and loads levels. Awake
 * restores normal time, finds the AdsController, publishes itself through Instance, and seeds
 * progress on first run. Start hides the panels and shows the one that matches the build index.
 * FncSelectRound saves the chosen round. FncSelectLevel combines that round with a button index
 * into LevelNum, then loads the round's scene asynchronously while filling the loading image.
 * ClsUi and ClsPanels hold the panel references set in the Inspector, and ClsEnableDisableGos
 * lists the objects one button shows and hides.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class ClsUi
{
	public ClsPanels Panels;
}

[System.Serializable]
public class ClsPanels
{
	public GameObject MainMenu;
	public GameObject Rounds;
	public GameObject Levels;
	public GameObject Settings;
	public GameObject GamePlay;
	public GameObject Exit;
}



public class UiManager : MonoBehaviour {

	AdsController _ads;
	public AudioSource mainsource;
	public AudioClip btn_sound;
	public GameObject load_img;
	public Image loading;

	/// <summary>
	/// Set in Awake. A UiManager that wakes later replaces the earlier reference.
	/// </summary>
	private static UiManager _instance;

	public static UiManager Instance {
		get{ return _instance; }
	}

	public ClsUi Ui;
	public int SelectedRoundId;

	void Awake ()
	{
		// Gameplay pauses by setting the time scale to 0, so it is reset here in case this scene
		// was entered while paused.
		Time.timeScale = 1f;
		_ads = GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<AdsController>();

		_instance = this;

		// "FirstRun" reads 0 when missing, so this runs once per install, or again after the
		// Alt+Ctrl+R reset clears every key.
		if (PlayerPrefs.GetInt ("FirstRun") == 0) {
			PlayerPrefs.SetInt ("LevelNum", 1);
			PlayerPrefs.SetInt ("LevelsUnlocked", 1);
			PlayerPrefs.SetInt ("FirstRun", 1);
		}

	}


	void Start () {
		HideAllPanels ();

		// Build index 0 shows MainMenu and index 1 shows GamePlay. Any other index leaves the
		// hidden panels off.
		if (SceneManager.GetActiveScene ().buildIndex == 0) {
			Ui.Panels.MainMenu.SetActive (true);
		} else if (SceneManager.GetActiveScene ().buildIndex == 1) {
			Ui.Panels.GamePlay.SetActive (true);
		}
	}


	void Update () {

		UpdateInput ();
	}

	void UpdateInput ()
	{
		/// Delete PLayerPrefs on pressing ALT+CTRL+R
		if (Input.GetKey (KeyCode.LeftAlt) && Input.GetKey (KeyCode.LeftControl) && Input.GetKeyDown (KeyCode.R)) {
			PlayerPrefs.DeleteAll ();
			Debug.Log ("PlayerPrefs are deleted");
		}
	
	}

	/// <summary>
	/// GamePlay is not in this list, so it keeps whatever state the scene gave it.
	/// </summary>
	void HideAllPanels ()
	{
		Ui.Panels.MainMenu.SetActive (false);
		Ui.Panels.Rounds.SetActive (false);
		Ui.Panels.Levels.SetActive (false);
		Ui.Panels.Settings.SetActive (false);
		Ui.Panels.Exit.SetActive (false);

	}


	public void FncBtnPress (Transform btn)
	{
			switch (btn.name) 
			{
			         case "Btn_Rounds":
				break;
			}
	}

	public void FncSelectRound (int id)
	{		
		mainsource.PlayOneShot (btn_sound);

		SelectedRoundId = id;
		// The round is stored so FncSelectLevel and the level lock buttons can read it.
		PlayerPrefs.SetInt ("SelectedRound", SelectedRoundId);
	}


	public void FncSelectLevel (int index)
	{
		Debug.Log ("num of level" + PlayerPrefs.GetInt ("LevelNum"));
		Debug.Log ("num of round" + PlayerPrefs.GetInt ("SelectedRound"));
		// The interstitial is requested before the loading image appears.
		_ads.ShowInterstitialAd();
		load_img.SetActive (true);
		mainsource.PlayOneShot (btn_sound);
		// Each round spans ten level numbers. For example, round 2 with button index 3 gives 3 +
		// 20 = 23.
		index = index + (10 * PlayerPrefs.GetInt ("SelectedRound"));

		PlayerPrefs.SetInt ("LevelNum", index);
		// Rounds 0 to 4 map to the five archery scenes. Any other round still stores LevelNum but
		// loads nothing, so the loading image stays on.
		if (PlayerPrefs.GetInt ("SelectedRound") == 0) {
			StartCoroutine ("LoadEnvironment", "archeryscene");
		} else if (PlayerPrefs.GetInt ("SelectedRound") == 1) {
			StartCoroutine ("LoadEnvironment", "archeryscene2");
		} else if (PlayerPrefs.GetInt ("SelectedRound") == 2) {
			StartCoroutine ("LoadEnvironment", "archeryscene3");
		} else if (PlayerPrefs.GetInt ("SelectedRound") == 3) {
			StartCoroutine ("LoadEnvironment", "archeryscene4");
		} else if (PlayerPrefs.GetInt ("SelectedRound") == 4) {
			StartCoroutine ("LoadEnvironment", "archeryscene5");
		}
	}

	IEnumerator LoadEnvironment(string lvlName)
	{
		AsyncOperation async = Application.LoadLevelAsync(lvlName);
		while(!async.isDone)
		{
			// Async loading progress holds at 0.9 until the scene activates, so it is rescaled to
			// fill the bar. For example, 0.45 becomes 0.5 and 0.9 becomes 1.
			float progress = Mathf.Clamp01(async.progress/0.9f);
			loading.fillAmount = progress;
			yield return null;
		}

	}
		
	/// enable/ disable gameobject when click on buttons
	public void FncEnableDisableGos (ClsEnableDisableGos refCls)
	{
		// Show runs before hide, so an object listed in both arrays ends up hidden.
		mainsource.PlayOneShot (btn_sound);
		for (int i = 0; i < refCls.ShowGos.Length; i++) 
		{
			refCls.ShowGos [i].SetActive (true);
		}

		for (int i = 0; i < refCls.HideGos.Length; i++) 
		{
			refCls.HideGos [i].SetActive (false);
		}

	}
}


[System.Serializable]
public class ClsEnableDisableGos
{
	public GameObject [] ShowGos;
	public GameObject [] HideGos;


}
