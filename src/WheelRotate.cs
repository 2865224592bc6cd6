using UnityEngine;

/// <summary>
/// Automatic steering: while enabled it steers from the phone's tilt, setting the same flags as
/// the Manual panel's buttons.
/// </summary>
public class WheelRotate : MonoBehaviour {

	float deadZone = 0.1f;

	void Update () {
		GameManager.Instance.left = Input.acceleration.x < -deadZone;
		GameManager.Instance.right = Input.acceleration.x > deadZone;
	}
}
