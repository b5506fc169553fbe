using UnityEngine;

/// <summary>
/// Clamps the main camera's pitch to the range minx to maxx and forces yaw and roll to zero every
/// frame.
/// </summary>
public class cube_restrict : MonoBehaviour {

	public float minx, maxx, miny, maxy;
	private float angle;

	void Start () {

	}


	void Update () {
		// Euler angles come back as 0 to 360; DeltaAngle reads a slight upward tilt near 360 as a
		// negative number.
		Camera.main.transform.localEulerAngles = new Vector3 (Mathf.Clamp(Mathf.DeltaAngle (0, Camera.main.transform.localEulerAngles.x), minx, maxx), 0, 0);

	}
}
