/*
 * Runs the track selection scene. Start hides the loading widgets and the ten preview objects, and
 * puts a lock sprite over every track numbered above the saved trackcounter. Choosing an unlocked
 * track shows its preview and grows the loading bar in small timed steps. After five seconds it
 * stores the track on GameManager and loads scene 2. Loadinglevel blocks a second selection and
 * the back button during that wait.
 */
using UnityEngine;
using System.Collections;

public class SelectionScript : MonoBehaviour {

    GameObject progressDialog;
	bool Loadinglevel;
	public tk2dSpriteCollectionData collection;
	/// <summary>
	/// Holds LevelPre1 to LevelPre10 at indices 0 to 9.
	/// </summary>
	GameObject[] levelpre;
	GameObject LoadingBack; 
	GameObject LoadingBar;
	GameObject UpperBarLoading;
	void Start () 
	{
		Loadinglevel = false;
		levelpre = new GameObject[10];
		UpperBarLoading = GameObject.Find ("LoadingUppers");
		LoadingBar = GameObject.Find ("LoadingBar");
        progressDialog = GameObject.Find("ProgressDialog");
		LoadingBack = GameObject.Find ("BackLoading");
		LoadingBar.SetActive (false);
		LoadingBack.SetActive (false);
        progressDialog.SetActive(false);
		UpperBarLoading.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(0, 20);
		for(int i = 1; i <= 10;i++)
				{
					// Track i maps to index i-1; with trackcounter at 1, tracks 2 to 10 each get a
					// lock.
					levelpre[i-1] = GameObject.Find("LevelPre"+i);
					levelpre[i-1].SetActive(false);
				if(i > PlayerPrefs.GetInt("trackcounter",0))
				{
					GameObject lock_level = new GameObject("level_lock");
					tk2dSprite sprite = lock_level.AddComponent<tk2dSprite>();
					sprite.Collection = collection;
					sprite.transform.parent = GameObject.Find("Track"+i).transform;
					sprite.SetSprite(sprite.Collection.GetSpriteIdByName("level_lock")); 
					sprite.transform.localScale = new Vector3(1.5f, 1.5f, 0.0f);
					// Places the lock 0.59 units below the track's position, at z 0.
					sprite.transform.position = new Vector3(GameObject.Find("Track"+i).transform.position.x,GameObject.Find("Track"+i).transform.position.y-0.59f,0);
					sprite.SortingOrder = 10;
				}
		}
        if (!PlayerPrefsX.GetBool("bcts_unlock_remove_ads"))
		{
            GSSdk.Instance.ShowSequence(1);
		}
        GSSdk.Instance.LogScreen("TrackSelect");
	}
	void Update () 
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel(0);
            }
        }
	}	
	public void SelectTrack (int trackNum) 
	{
         Debug.Log("Selected Track ="+trackNum);
		// Tracks above trackcounter are ignored, which matches the locks drawn in Start.
		if(trackNum <=PlayerPrefs.GetInt("trackcounter",0) && !Loadinglevel)
		{
		        Debug.Log(trackNum);
            	Loadinglevel = true;
				LoadingBar.SetActive (true);
				LoadingBack.SetActive (true);
				levelpre[trackNum-1].SetActive(true);
				StartCoroutine(LoadingWait(1));	
				StartCoroutine(NewScene(trackNum));
		}
    }
    public void BackButton() 
    {
        if (!Loadinglevel)
        {
            GSSdk.Instance.LogEvent("ButtonClick",
                    "SelectionScreenScne",
                    "BackButton",
                    0);
            Application.LoadLevel(0);
        }
    }
	/// <summary>
	/// Each call sets the bar width to i and then restarts itself with i+3 after 0.05 s. The widths
	/// run 1, 4, ..., 220, so there are 74 steps over about 3.7 s, finishing before NewScene loads
	/// at 5 s.
	/// </summary>
	public IEnumerator LoadingWait(int i)
	{
		yield return new WaitForSeconds (0.05f);
		UpperBarLoading.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(i, 20);
		i +=3;
		if(i<222)
		{
			StartCoroutine(LoadingWait(i));
		}
	
	}
	public IEnumerator NewScene(int trackNum)
	{
		yield return new WaitForSeconds (5.0f);
		Debug.Log("Enter");
		GameManager.Instance.currentLevel = trackNum;
		GSSdk.Instance.HideBanner();
		Application.LoadLevel(2);

	}
    void OnApplicationPause(bool pauseStatus) 
    {
        if (!pauseStatus) return;
        Debug.Log("Game is exit from Selection  scene****************************************************************");
        GSSdk.Instance.LogEvent("ExitGame",
                "SelectionScene",
                "Game is Exit",
                0);
    }
}
