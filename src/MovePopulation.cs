using UnityEngine;

/// <summary>
/// Walks an object back and forth between its start and destPoint, turning 180 degrees at each end.
/// </summary>
public class MovePopulation : MonoBehaviour {

	public GameObject destPoint;
	Vector3 iniPos;
	float currentAngle;
    public float time;
	// Use this for initialization
	void Start () {
		animatePopulation ();
		currentAngle = gameObject.transform.eulerAngles.y;
	}
	void animatePopulation()
	{
		iniPos = gameObject.transform.position;		
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", destPoint.transform.position, "easeType", iTween.EaseType.linear, 
		                                             "time", time, "onComplete", "reverseAnim","oncompletetarget", gameObject));
	}	
	/// <summary>
	/// Moves destPoint onto the position where the last leg began, so the next leg returns along
	/// the same line. destPoint itself is moved by this.
	/// </summary>
	void reverseAnim()
	{
		currentAngle += 180.0f;
		gameObject.transform.rotation = Quaternion.Euler (0, currentAngle, 0);
		destPoint.transform.position = iniPos;
		animatePopulation ();
	}
}
