/*
 * Drives the main menu scene. Start finds and hides the dialogs, counts menu visits to decide when
 * to show the rating prompt, and shows ads unless their removal was bought. isMainMenuEnable works
 * as a modal lock: opening a dialog clears it, closing one sets it again, and the guarded buttons
 * act only while it is true. Mode selection records the mode on GameManager and loads scene 1,
 * while the purchase, rating and feedback buttons hand off to the store or to Application.OpenURL.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	
	GameObject helpScreen;
	GameObject ExitDialog;
	/// <summary>
	/// True while no dialog is open; it guards the menu buttons and the Android back key.
	/// </summary>
	bool isMainMenuEnable;
    GameObject RateUs;
    GameObject ModeSelect;
	// Use this for initialization
	void Start () {
        // RestoreBtn and each dialog are looked up while still active, because GameObject.Find
        // does not return inactive objects, and only then hidden.
        GameObject.Find("RestoreBtn").SetActive(false);
		helpScreen = GameObject.Find ("HelpScreen");
        ModeSelect = GameObject.Find("ModeSelect");
		helpScreen.SetActive (false);
		ExitDialog = GameObject.Find ("ExitDialog");
        RateUs = GameObject.Find("RateUs");
		isMainMenuEnable = true;
		ExitDialog.SetActive (false);
        RateUs.SetActive(false);
        // The counter grows by one per menu visit, so the rate prompt opens and locks the menu on
        // the 7th, 14th, 21st visit and so on.
        int rating = PlayerPrefs.GetInt("rating_dialog", 0);
        PlayerPrefs.SetInt("rating_dialog", (rating + 1));
        if (PlayerPrefs.GetInt("rating_dialog", 0) % 7 == 0)
        {
            RateUs.SetActive(true);
            isMainMenuEnable = false;
        }
        if (!PlayerPrefsX.GetBool ("bcts_unlock_remove_ads"))
		{
            GSSdk.Instance.ShowBanner();
			GSSdk.Instance.ShowSequence(0);
		}
        GSSdk.Instance.LogScreen("MainMenu Screen");
	}

	void Update ()
    {
	  if (Application.platform == RuntimePlatform.Android)
		{
			// GetKey stays true on every frame the key is held, but clearing the flag below stops
			// the exit dialog from being reopened each frame.
			if(Input.GetKey(KeyCode.Escape) && isMainMenuEnable)
			{
				ExitDialog.SetActive(true);
				isMainMenuEnable = false;
			}
		}
	}
    public void hideRateUs() 
    {
        RateUs.SetActive(false);
        isMainMenuEnable = true;
    }
	public void RaceBtnUp()
	{
		if(isMainMenuEnable)
		{
			isMainMenuEnable = false;
            // Slides the mode panel to the local origin; HideModeScreen slides it back to local x
            // -8.
            animateDialog(ModeSelect,new Vector3(0,0,0));
            GSSdk.Instance.LogEvent("ButtonClick",
                    "MainMenuScene",
                    "RaceButtonUp",
                    0);
			
		}
	}
    /// <summary>
    /// Values 1 and 2 only choose which event is logged; any value is stored on GameManager before
    /// scene 1 loads.
    /// </summary>
    public void SelectMode(int mode)
    {
        GameManager.Instance.selectedMode = mode;
        if (mode == 1)
        {
            GSSdk.Instance.LogEvent("ButtonClick",
                   "MainMenuScene",
                   "FreeModeSelect",
                   0);
        }

        else if(mode == 2)
        {
            GSSdk.Instance.LogEvent("ButtonClick",
                   "MainMenuScene",
                   "CareerModeSelect",
                   0);
        }
        Application.LoadLevel(1);
    }
	
	public void HelpBtnUp()
	{	
		if(isMainMenuEnable)
		{
			isMainMenuEnable = false;
			helpScreen.SetActive(true);
            GSSdk.Instance.LogEvent("ButtonClick",
                    "MainMenuScene",
                    "HelpButtonUp",
                    0);
		}
		
	}
	
	public void HideHelpScreen()
	{
		isMainMenuEnable = true;
		helpScreen.SetActive(false);
	}
	public void HideModeScreen()
    {
        isMainMenuEnable = true;
        animateDialog(ModeSelect, new Vector3(-8,0,0));
	}
	
	public void YesButtonUp()
	{
		Application.Quit();
	}
	public void NoButtonUp()
	{
		ExitDialog.SetActive(false);
		isMainMenuEnable = true;
	}
	public void HideUpdateScreen()
	{
        animateDialog(GameObject.Find("NewUpdate"), new Vector3(-8,0,0));
		isMainMenuEnable = true;
	}
	public void SendEmail()
	{
		isMainMenuEnable = true;
        RateUs.SetActive(false);
        string email = GSSdk.Instance.supportEmail;
        string subject = MyEscapeURL("Feeback");
        string body = MyEscapeURL("");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }
    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
    public void MoreFun()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
        GSSdk.Instance.LogEvent("ButtonClick",
                "MainMenuScene",
                "More fun",
                0);
    }
    public void RateUsBtn()
    {
        isMainMenuEnable = true;
        RateUs.SetActive(false);
        // Stores the local time as text whenever the rate button is used.
        PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + GSSdk.Instance.bundleIdentifier);
        GSSdk.Instance.LogEvent("ButtonClick",
                "MainMenuScene",
                "RateUs",
                0);
    }
	public void RemoveAdsUp()
	{
        if (isMainMenuEnable)
        {
            // Buys the first good built by SoomlaTest; the unlock itself happens when SoomlaFoo
            // receives the market purchase event.
            Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaTest.goods[0].ItemId);
            GSSdk.Instance.LogEvent("ButtonClick",
                    "MainMenuScene",
                    "RemoveAdsBtn",
                    0);
        }
	}
	/// <summary>
	/// Sets the ad-free flag and hides the banner only once; later calls find the flag already set
	/// and do nothing.
	/// </summary>
	public void remove_ads()
	{
		if(!PlayerPrefsX.GetBool ("bcts_unlock_remove_ads"))
		{
			PlayerPrefsX.SetBool ("bcts_unlock_remove_ads",true);
			GSSdk.Instance.HideBanner();
		}	
	}
    void animateDialog(GameObject gameObj, Vector3 points)
    {
        // Moves the object in local coordinates with a bounce ease over half a second.
        iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
    }
	public void RestoreBtnUp()
	{
        GSSdk.Instance.LogEvent("ButtonClick",
                "MainMenuScene",
                "RestoreBtn",
                0);
	}
    /// <summary>
    /// Runs on both pause and resume; the exit event is logged only when the app goes to the
    /// background.
    /// </summary>
    void OnApplicationPause(bool pauseStatus) 
    {
        if (!pauseStatus) return;
        Debug.Log("Game is exit from MainMenu  scene****************************************************************");
        GSSdk.Instance.LogEvent("ExitGame",
                "MainMenuScene",
                "Game is Exit",
                0);
    }
}
