/*
 * When enabled, unlocks a round button once LevelsUnlocked exceeds ten times its sibling index.
 */
using UnityEngine;
using UnityEngine.UI;

public class roundslock_script : MonoBehaviour {

	public GameObject Img_Lock;

	Button _myButton;

	Button myButton
	{
		get
		{
			if (!_myButton)
			{
				_myButton = GetComponent <Button> ();
			}
			return _myButton;
		}
	}

	int roundId;
	int levelId;

	void OnEnable ()
	{

		int levelsCompleted = PlayerPrefs.GetInt ("LevelsUnlocked");

		// For example, the button at sibling index 1 unlocks at LevelsUnlocked 11, that is, after
		// level 10 is completed. Index 0 is open from the first-run value of 1.
		if (levelsCompleted > transform.GetSiblingIndex () * 10)
		{
			Unlocked ();

		}

		else
		{
			Locked ();
		}
	}

	void Unlocked ()
	{
		myButton.interactable = true;
		Img_Lock.SetActive (false);
	}

	void Locked ()
	{
		myButton.interactable = false;
		Img_Lock.SetActive (true);
	}
}
