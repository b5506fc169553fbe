/*
 * Cycles through seven bows, shows the current one, and saves the choice in "activebow". It also
 * hides the lock icon of each bow whose unlock flag gameplaY_gui has set.
 */
using UnityEngine;

public class selectbows : MonoBehaviour {

	public GameObject[] bows;
	public GameObject[] locks;
	private int index;

	// Use this for initialization
	void Start () {
		index = PlayerPrefs.GetInt ("activebow");
		activeBows ();
		checklocks ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void right(){
		index++;
		// The index wraps from 6 to 0 here, and from 0 to 6 in left(), so bows needs seven
		// entries.
		if (index == 7) {
			index = 0;
		}
		activeBows ();
	
	}
	public void left(){
		index--;
		if (index == -1) {
			index = 6;
		}
		activeBows2 ();
	}

	/// <summary>
	/// Moving right hides every bow below the index, plus bow 6 on wraparound. For example, going
	/// from 2 to 3 hides bows 0 to 2.
	/// </summary>
	void activeBows(){
		bows [index].SetActive (true);
		if (index == 0) {
			bows [6].SetActive (false);
		}

		for (int i = 0; i < index; i++) {
			bows [i].SetActive (false);
		}

		PlayerPrefs.SetInt ("activebow", index);
	}

	void activeBows2(){
		bows [index].SetActive (true);
		if (index == 6) {
			bows [0].SetActive (false);
		}
		// Moving left hides every bow above the index, down to index + 1, plus bow 0 on wraparound
		// to 6.
		for (int i = 6; i > index; i--) {
			bows [i].SetActive (false);
		}
		PlayerPrefs.SetInt ("activebow", index);
	}

	/// <summary>
	/// locks[k] belongs to flag "bow(k+1)". Bow 0 has no lock entry.
	/// </summary>
	void checklocks(){
		if (PlayerPrefs.GetInt ("bow1") == 1) {
			locks [0].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("bow2") == 1) {
			locks [1].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("bow3") == 1) {
			locks [2].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("bow4") == 1) {
			locks [3].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("bow5") == 1) {
			locks [4].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("bow6") == 1) {
			locks [5].SetActive (false);
		}
	}
}
