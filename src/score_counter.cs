/*
 * Tracks score and remaining arrows for a level and decides pass or fail. Each frame, Update
 * redraws the score and ammo from WeaponBehavior, shows the points still needed on the last arrow,
 * and tells gameplaY_gui to block pausing at zero ammo. FncAmmoFinished waits two seconds, then
 * CheckForLevelPass waits 1.2 seconds more before showing complete (40 points or more) or fail.
 */
using UnityEngine;
using UnityEngine.UI;

public class score_counter : MonoBehaviour {
	
	private GameObject[] arrows;
	private int count, score, turn;
	public Text t, turn_txt;
	public Text t3;
	public gameplaY_gui access;
	public AudioSource mainsource;
	public AudioClip btn_sound;

	WeaponBehavior _wb;

	/// <summary>
	/// Finds the first WeaponBehavior on first use and caches it, searching again only if it is
	/// destroyed.
	/// </summary>
	WeaponBehavior wb
	{
		get
		{
			if (!_wb)
			{
				_wb = FindObjectOfType<WeaponBehavior> ();
			}
			return _wb;
		}
	}

	void Start () {
		count = wb.ammo;
		score = 0;
		turn = 5;
		t3.text = string.Empty;
		t3.enabled = false;
	}

	void Update () {
		t.text = " " + score;
		turn_txt.text = wb.ammo+ " /5";
		if (wb.ammo == 1 && score < 40) {	
			t3.enabled = true;
			// For example, a score of 25 on the last arrow shows 15.
			t3.text = (40 - score) + "  More points required to clear";
		} else {
			t3.text = string.Empty;
			t3.enabled = false;
		}
		if (wb.ammo == 0) {
			access.call ();
		}
	}

	public void FncIncreaseScore (int scr)
	{
		score += scr;
	}
		

	public void turncounter(){
		turn -= 1;
	}

	public void restart(){
		wb.ammo = 5;
		mainsource.PlayOneShot (btn_sound);
		turn = 5;
		score = 0;
		access.active_gameplay();
		// Deactivates every active object tagged "Usable" so the replay starts without them.
		arrows = GameObject.FindGameObjectsWithTag ("Usable");
		for(int i=0;i<arrows.Length;i++)
		{
			arrows[i].SetActive(false);
		}

	}

	/// <summary>
	///  Check For Level Pass. 
	/// </summary>
	void CheckForLevelPass ()
	{

		t3.enabled = false;

		if (score >= 40)
		{	
			Invoke ("levelcompcall", 1.2f);
		}

		else  if (score < 40) 
		{
			Invoke ("levelfailcall", 1.2f);
		}
	}

	/// <summary>
	///  called when Ammo has been finished, from weapon behavior.
	/// </summary>
	public void FncAmmoFinished ()
	{
		Invoke ("CheckForLevelPass", 2f);
	}

	void levelcompcall(){
		access.active_levelcom ();
		CancelInvoke ("levelcompcall");
	}
	public void levelfailcall(){
		access.active_levelfail ();
		CancelInvoke ("levelfailcall");
	}

	public void next(){
		wb.ammo = 5;
	}


}
