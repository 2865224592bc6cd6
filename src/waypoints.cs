/*
 * Drives a vehicle around a loop of target transforms. Each frame it turns smoothly toward the
 * current target, sets its rigidbody velocity forward at speed and spins the wheel meshes.
 * Reaching the active target hides it and activates the next, wrapping back to index 0. While a
 * Player or Body collider is inside its trigger, the vehicle stands still.
 */
using UnityEngine;

public class waypoints : MonoBehaviour {
 
	[HideInInspector]
	public int waypoint;
	public Transform[] target;
	public Transform[] Wheelmesh;
	public float speed = 2f;
	private bool stop = true;
	public float brake;
	public Quaternion rotation;
	public Transform temp;
	RaycastHit hit;
	public Vector3 fwd;
    public Transform[] wheelCollders;
	bool isMov;
	// Use this for initialization
	void Start () {
		isMov = true;
	}

	void OnDrawGizmos()
	{
		// Draws the target path in the Scene view.
		iTween.DrawPath(target);
	}
	// Update is called once per frame
	void Update () {
	
		
		// temp is refreshed every frame, so move always steers toward the current target.
		temp = target[waypoint];
        if(isMov)
        {
            move(true);
        }
        else
        {
            move(false);
        }
    }
    void OnTriggerEnter(Collider c)
    {

       if (c.collider.gameObject == target[waypoint].gameObject)
        {
            temp.gameObject.SetActive(false);
            waypoint++;
            // Wraps after the last target; with 4 targets, index 4 becomes 0.
            if (waypoint == target.Length)
            {
                waypoint = 0;
            }
            target[waypoint].gameObject.SetActive(true);

        }
       else if (c.collider.gameObject.name.Contains ("Player") || c.collider.gameObject.name.Contains("Body"))
       {
           Debug.Log("Car_2 collides");
           isMov = false;
       }
    }
    void OnTriggerExit(Collider c)
    {
        // Movement resumes once a Player or Body collider leaves the trigger.
        if ( c.collider.gameObject.name.Contains("Player") || c.collider.gameObject.name.Contains("Body"))
        {
            isMov = true;
           

        }
    }
    void move(bool move)
    {
        if (move)
        {
            

            rotation = Quaternion.LookRotation(temp.position - transform.position);
            // A Slerp factor of deltaTime*2 covers part of the remaining turn on each frame, so
            // the heading eases toward the target.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2.0f);
            transform.rigidbody.velocity = transform.TransformDirection(Vector3.forward * speed);
            for (int i = 0; i < Wheelmesh.Length; i++)
            {
                wheelRotate(Wheelmesh[i]);
            }
        }
        else
        {
            Debug.Log("Traffic detected..!");
            transform.rigidbody.velocity = transform.TransformDirection(Vector3.forward * 0);
        }
    }

    public void wheelRotate(Transform wheel)
    {
        // Turns each wheel -10 degrees about x on every frame, whatever the vehicle's speed.
        wheel.transform.Rotate(-10f, 0.0f, 0.0f); 
    }
}
