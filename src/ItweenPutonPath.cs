/*
 * Moves the object at a constant rate along the iTween path through waypointArray, keeps it facing
 * a point a little further along the path, and loops back to the start when the path is complete.
 */
using UnityEngine;
public class ItweenPutonPath : MonoBehaviour {
	public Transform[] waypointArray;
	private float currentPathPercent = 0;
	private float percentsPerSecond = 0.02f;
	public Quaternion rotation;
	RaycastHit hit;
	
	// Update is called once per frame
	void Update () 
    {
		// At 0.02 per second, one full pass of the path takes 50 seconds.
		currentPathPercent += percentsPerSecond * Time.deltaTime;
		iTween.PutOnPath(gameObject, waypointArray, currentPathPercent);
		transform.LookAt(iTween.PointOnPath(waypointArray, currentPathPercent + .1f));
       if (currentPathPercent >= 1)
        {
            currentPathPercent = 0;
        }
	}
	void OnDrawGizmos() 
	{
	}
}
