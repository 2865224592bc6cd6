using UnityEngine;

/// <summary>
/// Detects trigger contact with any collider whose object name contains "Player". It only logs.
/// </summary>
public class TargetOnTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider c)
    {
        if (c.collider.gameObject.name.Contains("Player"))
        {
            Debug.Log("Car Collides");
        }
    }
}
