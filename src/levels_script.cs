using UnityEngine;

/// <summary>
/// Only resets timeScale to 1 when the scene starts.
/// </summary>
public class levels_script : MonoBehaviour {

	void Start () {
		Time.timeScale = 1;
	}

	void Update () {
	
	}
	public void levels(int index){

	}
}
