/*
 * Places the target board and turns on one stand and animation clip according to LevelNum, which
 * is read once in Start. Levels come in groups of ten from 1 to 50, and each group has its own
 * stands element and clip. The board's z is 52.899 minus half a unit per level within the group,
 * so later levels sit farther along negative z. Levels 2 and 4 of each group are pushed four extra
 * steps. A LevelNum outside 1 to 50 changes nothing.
 */
using UnityEngine;

public class levels_func : MonoBehaviour {

	public GameObject [] stands;
	public GameObject board;
	private int index;
	public Animation anim;
	private Vector3 pos;
	// Use this for initialization
	void Start () {
		index = PlayerPrefs.GetInt ("LevelNum");
		levelsmanagement ();
	}

	void levelsmanagement(){
		if (index >= 1 && index <= 10) {
			// Levels 3 and 7 use the second group's clip and stand. For example, level 7 gives z =
			// 52.899 − 3.5 = 49.399.
			if (index == 3 || index == 7) {
				anim.Play ("levels11to20");
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - (index * 0.5f));
				stands [1].SetActive (true);
			} else if(index == 2 || index == 4) {
                // Level 2 gives z = 52.899 − 3 = 49.899, and level 4 gives 48.899.
                board.transform.position = new Vector3(198.09f, 3.87f, 52.899f - ((index + 4) * 0.5f));
                stands [0].SetActive (true);
			}
			else{
				// Levels 1, 5, 6, 8, 9 and 10 use stand 0 and play no animation.
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - (index * 0.5f));
				stands [0].SetActive (true);
			}
		} else if (index >= 11 && index <= 20) {
			if (index == 12 || index == 14) {
				// For example, level 14 gives (14 + 4 − 10) × 0.5 = 4, so z is 48.899.
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - ((index + 4 - 10) * 0.5f));
                anim.Play("levels11to20");
                stands [1].SetActive (true);
			} 
			else{
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - ((index - 10) * 0.5f));
				anim.Play ("levels11to20");
				stands [1].SetActive (true);
			}
		} else if (index >= 21 && index <= 30) {
			if (index == 22 || index == 24) {
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - ((index + 4 - 20) * 0.5f));
				anim.Play ("levels21to30");
				stands [2].SetActive (true);
			} else{
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - ((index - 20) * 0.5f));
				anim.Play ("levels21to30");
				stands [2].SetActive (true);
			}
		} else if (index >= 31 && index <= 40) {
			if (index == 32 || index == 34) {
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - ((index + 4 - 30) * 0.5f));
				stands [3].SetActive (true);
				anim.Play ("levels31to40");
			} else {
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - ((index - 30) * 0.5f));
				stands [3].SetActive (true);
				anim.Play ("levels31to40");
			}
		}else if (index >= 41 && index <= 50) {
			if (index == 42 || index == 44) {
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - ((index + 4 - 40) * 0.5f));
				stands [4].SetActive (true);
				anim.Play ("levels41to50");
			} else {
				board.transform.position = new Vector3 (198.09f, 3.87f, 52.899f - ((index - 40) * 0.5f));
				stands [4].SetActive (true);
				anim.Play ("levels41to50");
			}
		}
	}
}
