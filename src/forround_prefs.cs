/*
 * A component with no behavior: Start and Update are empty.
 */
using UnityEngine;

public class forround_prefs : MonoBehaviour {

	void Start () {

	}

	void Update () {

	}
}
