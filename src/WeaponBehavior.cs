using UnityEngine;

/// <summary>
/// The bow: each shot spends one of five arrows and leaves it in the scene.
/// </summary>
public class WeaponBehavior : MonoBehaviour {

	public int ammo = 5;

	public void FncShoot () {
		if (ammo > 0) {
			ammo--;
			// score_counter.restart hides the shot arrows by this tag.
			new GameObject ("arrow").tag = "Usable";
			if (ammo == 0) {
				FindObjectOfType<score_counter> ().FncAmmoFinished ();
			}
		}
	}
}
