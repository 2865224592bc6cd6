using UnityEngine;

/// <summary>
/// Spins the object about its local Z axis at 100 degrees per second.
/// </summary>
public class RotateW : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        gameObject.transform.Rotate(Vector3.forward * (Time.deltaTime * 100.0f), Space.Self);
	}
}
