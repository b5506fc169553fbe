/*
 * When enabled, locks or unlocks a level button by comparing LevelsUnlocked with the button's
 * level number: its sibling position plus one, plus ten times the selected round.
 */
using UnityEngine;
using UnityEngine.UI;

public class locks_script : MonoBehaviour {

	public GameObject Img_Lock;


	private int selectedRoundId;

	/// <summary>
	/// An Inspector context-menu action that fills Img_Lock from the child named "Img_Lock".
	/// </summary>
	[ContextMenu("Get Personal Data")]
	void GetPersonalData ()
	{
		Img_Lock = transform.Find ("Img_Lock").gameObject;
	}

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
		selectedRoundId = PlayerPrefs.GetInt ("SelectedRound");

		int levelsCompleted = PlayerPrefs.GetInt ("LevelsUnlocked");

		// For example, the third button (sibling index 2) in round 1 is level 13, which unlocks
		// once LevelsUnlocked is at least 13.
		if (levelsCompleted >= transform.GetSiblingIndex () + 1 + (selectedRoundId * 10))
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
