/*
 * Controls the player vehicle's delivery stops and collisions during a level. Entering a Target
 * trigger while the game is active updates the progress bar, switches to the animation camera,
 * pauses audio, hides the speed and paddle controls, and slides in the unload button. unloading()
 * then plays the unload animation. After seven seconds animationWait restores the driving view,
 * and after ten seconds wait destroys the target. Collisions with the four population tags play a
 * death animation at that spot, and Update declares the win once parentGameobj has no children
 * left.
 */
using UnityEngine;
using System.Collections;

public class Testing : MonoBehaviour {
	GameObject spot;
	public GameObject parentGameobj;
	public GameObject mainCamera;
	public GameObject animationCamera;
	GameObject animationObject;
    GameObject PlayerObj;
    GameObject speedText;
    GameObject dashBoard;
    GameObject paddle;
    /// <summary>
    /// Set when the win is declared, so isGameWin is written only once.
    /// </summary>
    bool isFirstTime;
    bool unloadClick;
    /// <summary>
    /// While true, Update cuts the player's velocity to a tenth on every frame, bringing it almost
    /// to a stop.
    /// </summary>
    bool speedZero;
    GameObject UpperBar;
    public GameObject DeathAnim1, DeathAnim2, DeathAnim3, DeathAnim4;
	// Use this for initialization
	void Start () {
        unloadClick = false;
        paddle = GameObject.Find("Paddle");
        dashBoard = GameObject.Find("DashBoard");
        speedText = GameObject.Find("SpeedMeter");
        speedZero=false;
		PlayerObj = GameObject.Find ("Player");
		animationObject = GameObject.Find ("AnimationWheeler");
        // The progress totals start at -1 and 2; the bar starts at width 1 and jumps to beforelife
        // at the first stop.
        GameManager.Instance.beforevan = -1;
        GameManager.Instance.beforelife = 2;
        UpperBar = GameObject.Find("UpperBarProgress");
        DeathAnim1.SetActive(false);
        DeathAnim2.SetActive(false);
        DeathAnim3.SetActive(false);
        DeathAnim4.SetActive(false);
        UpperBar.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(1, 20);
		
	}
	void OnTriggerEnter(Collider other)
	{
		if(GameManager.Instance.isGameActive && other.gameObject.name=="Target")
		{
            // Kept so that wait can destroy this target after unloading.
            spot = other.gameObject;
            setLevelProgress();
            speedZero=true;
            GameManager.Instance.startTimer=false;
			mainCamera.SetActive(false);
			animationCamera.SetActive(true);
            speedText.SetActive(false);
            paddle.SetActive(false);
            AudioListener.pause = true;
            // With camera 2, the dashboard moves aside to local x -8 while stopped, and
            // animationWait returns it to x 0.
            if (GameManager.Instance.currentCamera == 2)
            {
                dashBoard.transform.localPosition = new Vector3(-8f, 0f, 6f);
            }
			animateDialog(GameObject.Find("UnloadBtn"),new Vector3(3.29f, 1.44f, 6.916002f));
		}
	}
    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag=="papulation")
        {
            DeathAnim1.SetActive(true);
            // The death animation moves to the struck object's x and z at a fixed height, and then
            // the object is destroyed. Each of the four tags has its own animation object and a
            // two-second coroutine that hides it.
            DeathAnim1.transform.position = new Vector3(collision.gameObject.transform.position.x,-6f, collision.gameObject.transform.position.z);
            Destroy(collision.gameObject);
            DeathAnim1.animation.Play("Take 001");
            StartCoroutine(AfterDeathAnimation());
        }
        if (collision.gameObject.tag == "papulation1")
        {
            DeathAnim2.SetActive(true);
            DeathAnim2.transform.position = new Vector3(collision.gameObject.transform.position.x,-10.49f, collision.gameObject.transform.position.z);
            Destroy(collision.gameObject);
            DeathAnim2.animation.Play("Take 001");
            StartCoroutine(AfterDeathAnimation1());
        }
        if (collision.gameObject.tag == "papulation2")
        {
            DeathAnim3.SetActive(true);
            DeathAnim3.transform.position = new Vector3(collision.gameObject.transform.position.x,-10.49f, collision.gameObject.transform.position.z);
            Destroy(collision.gameObject);
            DeathAnim3.animation.Play("Take 001");
            StartCoroutine(AfterDeathAnimation2());
        }
        if (collision.gameObject.tag == "papulation3")
        {
            DeathAnim4.SetActive(true);
            DeathAnim4.transform.position = new Vector3(collision.gameObject.transform.position.x,-10.49f, collision.gameObject.transform.position.z);
            Destroy(collision.gameObject);
            DeathAnim4.animation.Play("Take 001");
            StartCoroutine(AfterDeathAnimation3());
        }
    }
	// Update is called once per frame
	void Update ()
    {
        Debug.Log(GameManager.Instance.activeLevels);
		// This check runs every frame, but isFirstTime limits the win to a single assignment.
		if (parentGameobj.transform.childCount == 0 && !isFirstTime && GameManager.Instance.activeLevels)
		{
            isFirstTime = true;
			GameManager.Instance.isGameWin=true;
		}
        if(speedZero)
        {
            // Applied on every frame, so after n frames the speed is 0.1 to the power n of its
            // value when the stop began.
            PlayerObj.rigidbody.velocity = PlayerObj.rigidbody.velocity * 0.1f;
        }
	}
    public void setLevelProgress() 
    {
        // Adds this stop's life and vanMove to running totals, and the bar width follows the life
        // total; for example, 2 plus a life of 30 gives a width of 32.
        GameManager.Instance.beforelife += (GameManager.Instance.life);
        GameManager.Instance.beforevan += (GameManager.Instance.vanMove);
        UpperBar.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(GameManager.Instance.beforelife, 20);
    }
	public void unloading()
	{
        // unloadClick blocks repeat presses until wait clears it ten seconds later.
        if (!unloadClick)
        {
            StartCoroutine(wait(spot));
            unloadClick = true;
            Debug.Log("Enter In Unloading");
            animationObject.animation.Play("Take 0010");
            // Plays the unload animation at 2.5 times normal speed.
            animationObject.animation["Take 0010"].speed = 2.5f;
            GameManager.Instance.pauseStatus = true;
			StartCoroutine(animationWait());
		}
	}
	IEnumerator wait(GameObject gameobj)
	{
		yield return new WaitForSeconds(10);
        unloadClick = false;
		Destroy(gameobj);
	}
    void animateDialog(GameObject gameObj, Vector3 points)
    {
        // ignoretimescale lets the button move even when the time scale is zero.
        iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f, "ignoretimescale", true));
    }

	IEnumerator animationWait()
	{
		// Seven seconds after unloading starts, the timer, controls, dashboard, main camera and
		// audio come back, and the unload button slides back out to local x 8.
		yield return new WaitForSeconds(7);
        GameManager.Instance.startTimer = true;
        GameManager.Instance.pauseStatus = false;
        speedZero = false;
        if (GameManager.Instance.currentCamera == 2)
        {
            dashBoard.transform.localPosition = new Vector3(0f, 0f, 6f);
        }
        speedText.SetActive(true);
        paddle.SetActive(true);
		animationCamera.SetActive(false);
		mainCamera.SetActive(true);
        animateDialog(GameObject.Find("UnloadBtn"), new Vector3(8f, 1.44f, 6.916002f));
        AudioListener.pause = false;
	}
    IEnumerator AfterDeathAnimation()
    {
        yield return new WaitForSeconds(2);
        DeathAnim1.SetActive(false);
       
    }
    IEnumerator AfterDeathAnimation1()
    {
        yield return new WaitForSeconds(2);
        DeathAnim2.SetActive(false);
    }
    IEnumerator AfterDeathAnimation2()
    {
        yield return new WaitForSeconds(2);
        DeathAnim3.SetActive(false);
    }
    IEnumerator AfterDeathAnimation3()
    {
        yield return new WaitForSeconds(2);
        DeathAnim4.SetActive(false);
    }
}
