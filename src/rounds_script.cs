/*
 * Switches between the round list and one of five level panels.
 */
using UnityEngine;

public class rounds_script : MonoBehaviour {

	public GameObject[] levelpanels;
	public GameObject rounds_panel;
	private int index;
	// Use this for initialization
	void Start () {
		index = PlayerPrefs.GetInt ("LevelNum");
	}

	public void active_menu(){
		rounds_panel.SetActive (false);
	}
	public void FncSelectRound (int id)
	{	
		levelpanels [id].SetActive (true);
		rounds_panel.SetActive (false);
	}

	/// <summary>
	/// The five level panels are hidden by fixed index, so levelpanels needs at least five entries.
	/// FncSelectRound's id indexes the same array.
	/// </summary>
	public void activerounds(){
		levelpanels [0].SetActive (false);
		levelpanels [1].SetActive (false);
		levelpanels [2].SetActive (false);
		levelpanels [3].SetActive (false);
		levelpanels [4].SetActive (false);
		rounds_panel.SetActive (true);
	}
}
