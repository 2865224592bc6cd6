using UnityEngine;

/// <summary>
/// Empty MonoBehaviour. Its name hides Component.animation within scripts that use it.
/// </summary>
public class animation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
