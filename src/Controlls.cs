/*
 * Runs one driving level: it looks up scene objects by name, scales difficulty by level, resets
 * the shared GameManager flags, and plays a short intro camera move before handing over to the
 * driving cameras. Update counts the fuel timer down in mode 2, opens the fuel-runout dialog at
 * zero, and polls activeLevel for arrival at the dry port. It also turns GameManager.isGameWin
 * into gameWin. The UI button handlers set input flags or open and close the pause, win and
 * game-over dialog. Most input handlers check isGamePaused, so GameManager.pauseStatus and
 * gameoverStatus gate them, and the dialogs slide between x 0 and x -8.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Controlls : MonoBehaviour {
	
	int val;
	

	GameObject accel; 
	GameObject brake;
	GameObject speedoMetter;
	GameObject steering;
	GameObject map;
	GameObject setting;
	GameObject levelFuel;
	GameObject transmission;
	GameObject dryport;
	GameObject paddle;
	GameObject speedText;
	
	/// <summary>
	/// Set by the press handlers only while not paused; the release handlers clear them under the
	/// same check, so a release made while paused leaves the flag set.
	/// </summary>
	public bool isAccelEnabled;
	public bool isBreakEnabled;
	public bool isDriveEnabled;
	
	GameObject setDialog;
	
	/// <summary>
	/// Needs at least three entries, because SetCurrentCamera enables exactly one camera out of
	/// indices 0 to 2.
	/// </summary>
	public GameObject[] cameraArray;
	int randomPatch;
	/// <summary>
	/// Is 1 while the settings dialog is hidden and 2 while it is shown; settingDialog flips
	/// between them.
	/// </summary>
	int showSettings;	
	public GameObject dashBoard;
	
	GameObject dialogBox;
	GameObject gameOverText;
	GameObject winText;
	GameObject pauseText;
	GameObject nextLevelBtn;
	GameObject resumeBtnObj;
	
	GameObject gameStop;
	
	GameObject frontWheel;
	GameObject rareWheel;

	GameObject helpDialog1;
	GameObject helpScreen;
	
	
	GameObject level;
	
	GameObject Car1onTrailer;
	GameObject Car2onTrailer;
	
	
	GameObject timerObject;
	
	GameObject ManaulControlls;
	
	public GameObject parentObject;
	/// <summary>
	/// enableLevels activates the first currentLevel entries, so it needs at least that many, up to
	/// 10.
	/// </summary>
	public GameObject[] hurdlesArray;
	
	/// <summary>
	/// While true, Update zeroes the player's velocity every frame; it is set on fuel run-out and
	/// dry-port arrival and cleared by spotOk and buyFuelFree.
	/// </summary>
	bool speedZero;
		
	float initialTime;
	float saveInitialTime;
	/// <summary>
	/// The float fuel countdown; Update stores its truncated value in GameManager.timerTime.
	/// </summary>
	float lapTime;
	float seconds;
	float fraction;
	/// <summary>
	/// Makes the low-fuel sound start only once per level load, the first time the timer drops
	/// below 30.
	/// </summary>
	bool isFuelReserve;
	/// <summary>
	/// Holds "gameover", "win" or "pause"; showDialog uses it to choose which texts to hide, and
	/// replayBtn uses it to decide whether to step the level back.
	/// </summary>
	string gameStatus;

	GameObject mainCamera;

	public GameObject animCamera;
	public GameObject frontcam;
	public GameObject sidecam;
	public GameObject wheelerCamera;

	GameObject PlayerObj;

	GameObject IceBlock;
	GameObject IceBlockOnVeh;

	int isFirstTime;
	
	GameObject rollerOne;
	GameObject Forward;
	GameObject Reverse;
	
	/// <summary>
	/// Divisor taken from levels 1 to 10; for any other level it keeps its default 0, and the float
	/// divisions below give positive infinity.
	/// </summary>
	float childs;
	
	GameObject animationObj;
	
	/// <summary>
	/// Waits 2.5 seconds at its end for the intro camera tween, so everything before the yield runs
	/// in the first frame.
	/// </summary>
	public virtual IEnumerator Start (){
		
			// GameObject.Find returns only active objects, so these hints must be active when the
			// scene loads; they are hidden at once and afterwards reached only through these
			// fields.
			accel = GameObject.Find("ToturialAcc");
			brake = GameObject.Find("ToturialBrake");
			speedoMetter = GameObject.Find("ToturialSpeedo");
			steering = GameObject.Find("ToturialSteering");
			map = GameObject.Find("ToturialMap");
			setting = GameObject.Find("ToturialSetting");
			levelFuel = GameObject.Find("ToturialFuel");
			transmission = GameObject.Find("ToturialTransmision");
			dryport = GameObject.Find("ToturialDryport");
			
			accel.SetActive(false);
			brake.SetActive(false);
			speedoMetter.SetActive(false);
			steering.SetActive(false);
			map.SetActive(false);
			setting.SetActive(false);
			levelFuel.SetActive(false);
			transmission.SetActive(false);
			dryport.SetActive(false);
			
			// Runs alongside the rest of Start and reveals the hints only on level 1.
			StartCoroutine(toturialActive());
			
			speedZero = false;
			GameManager.Instance.FuelEmpty = false;
			GameManager.Instance.pauseG = false;
			GameManager.Instance.winG = false;
			GameManager.Instance.overG = false;
			
			paddle = GameObject.Find("Paddle");
			speedText = GameObject.Find("SpeedMeter");
			Forward = GameObject.Find("GearD");
			Reverse = GameObject.Find("GearR");
			// The gear starts in Drive, which matches isDriveEnabled being true.
			Reverse.SetActive(false);
			
			rollerOne = GameObject.Find("MC fbx1");
			if(GameManager.Instance.selectedRoller == 1){
				rollerOne.SetActive(true);
			}

		// Example: level 4 gives childs 4, so life is 230 / 4 = 57.5 and vanMove is 2 / 4 = 0.5.
		if(GameManager.Instance.currentLevel == 1) childs = 1.0f;
		else if(GameManager.Instance.currentLevel == 2)childs = 2.0f;
		else if(GameManager.Instance.currentLevel == 3) childs = 3.0f;
		else if(GameManager.Instance.currentLevel == 4) childs = 4.0f;
		else if(GameManager.Instance.currentLevel == 5) childs = 5.0f;
		else if(GameManager.Instance.currentLevel == 6) childs = 6.0f;
		else if(GameManager.Instance.currentLevel == 7) childs = 7.0f;
		else if(GameManager.Instance.currentLevel == 8) childs = 8.0f;
		else if(GameManager.Instance.currentLevel == 9) childs = 9.0f;
		else if(GameManager.Instance.currentLevel == 10) childs = 10.0f;

		GameManager.Instance.life = 230.0f / childs;
		GameManager.Instance.vanMove = 2.0f / childs;
		
		
		
		// Found while still active, for the same reason as the hints; showSettings 1 records that
		// it is now hidden.
		setDialog = GameObject.Find("SettingDialog");
		setDialog.SetActive(false);
		showSettings = 1;


		// PlayerPrefs.GetInt returns 0 for a missing key, so only the first launch writes these
		// two values.
		isFirstTime = PlayerPrefs.GetInt("FirstTime");
		if(isFirstTime == 0){
			PlayerPrefs.SetInt("FirstTime",2);
			PlayerPrefs.SetInt("Rollerone", 230);
		}
		
		GameManager.Instance.activeLevels = false;
		
		animationObj = GameObject.Find("AnimationWheeler");
		
		GameManager.Instance.sulphateCounter = 0;
		// timeScale persists across scene loads, and stopEnvironment sets it to 0 when a dialog
		// opens, so a reloaded scene would otherwise start frozen.
		Time.timeScale = 1;
		isAccelEnabled = false;
		isBreakEnabled = false;
		isDriveEnabled = true;
		AudioListener.pause = false;
		
		// SetCurrentCamera increments before it tests, so starting from 0 selects camera state 1.
		// It does nothing while paused or over, so the statuses left by the last dialog are
		// cleared first.
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
		GameManager.Instance.currentCamera = 0;
		SetCurrentCamera();
		
		GameManager.Instance.numBoxes = 0;
		
		dashBoard = GameObject.Find("DashBoard");
		
		
		dialogBox = GameObject.Find("DialogBox");
		gameOverText = GameObject.Find("GameOverText");
		resumeBtnObj = GameObject.Find("ResumeBtn");
		winText = GameObject.Find("WinText");
		pauseText = GameObject.Find("PauseText");
		
		
		frontWheel = GameObject.Find("WheelFL");
		ManaulControlls = GameObject.Find("Manual");
		rareWheel = GameObject.Find("WheelRR");
		helpDialog1 = GameObject.Find("HelpDialog1");
		nextLevelBtn = GameObject.Find("NextButton");
		helpScreen = GameObject.Find("HelpScreen");
		timerObject = GameObject.Find("TimerTxt");
		level = GameObject.Find("Level");
		
		
		mainCamera = GameObject.Find("Main_Camera");
		PlayerObj = GameObject.Find("Player");
		

		ManaulControlls.SetActive(false);

		// Example: at 0.02 per frame, 220 units of fuel last 11000 frames.
		lapTime = 220;
		GameManager.Instance.timerTime = 220;
		
		isFuelReserve = false;

		animateDialog(GameObject.Find("UnloadBtn"),new Vector3(8.0f,1.44f,6.916002f));		
		
		// Parks the dashboard and the dialog box at local x -8, the hidden position the dialogs
		// slide back to.
		dashBoard.transform.localPosition = new Vector3(-8, 0, 6);
		dialogBox.transform.localPosition = new Vector3(-8, 0, 6);
		
		
		GameManager.Instance.countingStatus = false;
		GameManager.Instance.pauseStatus = true;
		GameManager.Instance.gameoverStatus = false;
		GameManager.Instance.startTimer = false;
		GameManager.Instance.isDryPortReached = false;
		level.SetActive(true);
		
		
		
		if(GameManager.Instance.helpEnable){
		}
		else{
			// Only this path records saveInitialTime and calls NotificationEnabler.
			initialTime = Time.timeSinceLevelLoad;
			saveInitialTime = Time.timeSinceLevelLoad;
			GameManager.Instance.countingStatus = true;
			GameManager.Instance.pauseStatus = false;
			GameManager.Instance.gameoverStatus = false;
			GameManager.Instance.startTimer = true;
		
			NotificationEnabler();
		}
		
		
		// These run whether or not helpEnable is set, so every run starts unpaused with the timer
		// on, which overrides the paused state set above.
		GameManager.Instance.countingStatus = true;
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
		GameManager.Instance.startTimer = true;
		initialTime = Time.timeSinceLevelLoad;
		
		
		
		// The intro shows only wheelerCamera while it tweens for 2.5 seconds, with its rotation
		// finishing at 2.3 seconds, and then swaps back to the driving cameras.
		mainCamera.SetActive(false);
		wheelerCamera.SetActive(true);
		frontcam.SetActive(false);
		sidecam.SetActive(false);
		iTween.MoveTo(wheelerCamera,iTween.Hash("position",new Vector3(447, -46.3f, 618), "easeType",iTween.EaseType.linear,"time",2.5f,"islocal",true));
		iTween.RotateTo(wheelerCamera,iTween.Hash("y",139.5f,"easeType",iTween.EaseType.linear,"time",2.3f));

		yield return new WaitForSeconds(2.5f);
		wheelerCamera.SetActive(false);
		mainCamera.SetActive(true);
		frontcam.SetActive(true);
		sidecam.SetActive(true);
		
		
		
		
		
	}
	
	/// <summary>
	/// On level 1 it waits 2 seconds and then shows the nine hints 0.2 seconds apart, so the last
	/// appears at 3.6 seconds; a hint hidden by AccelDown before its turn still appears later.
	/// </summary>
	public virtual IEnumerator toturialActive (){
		
		if(GameManager.Instance.currentLevel == 1){
			
			yield return new WaitForSeconds(2.0f);
			accel.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			brake.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			speedoMetter.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			steering.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			map.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			setting.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			levelFuel.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			transmission.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			dryport.SetActive(true);
		}
		
		
	}
	
	/// <summary>
	/// Has no body, so the calls from Start and hideHelpScreen do nothing unless a subclass
	/// overrides it.
	/// </summary>
	public virtual void NotificationEnabler (){
		
	}
	
	public virtual void Update (){
		
		
		// Runs every frame in mode 2, so a new activeLevel coroutine starts each frame. Only the
		// first to see both wheels inside the port passes the isDryPortReached check, because it sets
		// the flag before its first yield.
		if(GameManager.Instance.selectedMode == 2)	StartCoroutine(activeLevel());
		
		// The FuelEmpty guard makes this branch run once per run-out; buyFuelFree clears it
		// again, and SkipBuyFuel keeps it set, as the game is over. Setting pauseStatus also
		// stops the countdown branch below.
		if(GameManager.Instance.timerTime < 1.0f && !GameManager.Instance.FuelEmpty){
			speedZero = true;
			GameManager.Instance.FuelEmpty = true;
			GameObject.Find("FuelSound").audio.Stop();
			speedText.SetActive(false);
			animateDialog(GameObject.Find("FuelRunout"),new Vector3(0, 0, 6));
			GameManager.Instance.pauseStatus = true;
			
		}else if(GameManager.Instance.startTimer && !GameManager.Instance.pauseStatus && GameManager.Instance.selectedMode == 2){
			
			// The int cast truncates: when lapTime reaches 29.99, timerTime becomes 29, which
			// starts the reserve sound; when lapTime falls below 1, timerTime becomes 0 and the
			// run-out branch fires on the next frame.
			lapTime -= 0.02f;
			GameManager.Instance.timerTime = (int)lapTime;
			
				if(GameManager.Instance.timerTime < 30f && !isFuelReserve){
				isFuelReserve = true;
				GameObject.Find("FuelSound").audio.Play();
			}
		}
		
		if( GameManager.Instance.isGameWin ){
			GameManager.Instance.isGameWin = false;
			gameWin();
		}
		
		// Velocity is zeroed every frame, not once, so physics forces cannot build speed back up.
		if(speedZero) {
			PlayerObj.rigidbody.velocity = PlayerObj.rigidbody.velocity * 0.0f;
		}
		
	}
	
	/// <summary>
	/// Both wheel positions must lie inside the world-space axis-aligned bounds of the DryPort
	/// collider. After that it waits 1 second, stops the timer, plays the unload animation at 2.5
	/// times speed, and after 10 seconds restores the cameras and shows SpotDialog.
	/// </summary>
	public virtual  IEnumerator activeLevel (){
	
		if(!GameManager.Instance.isDryPortReached && GameManager.Instance.countingStatus){
			if(GameObject.Find("DryPort").collider.bounds.Contains(frontWheel.transform.position)){
			if(GameObject.Find("DryPort").collider.bounds.Contains(rareWheel.transform.position)){
					GameManager.Instance.isDryPortReached = true;
					
					
					level.SetActive(false);
					dryport.SetActive(false);
					
					mainCamera.SetActive(false);
					frontcam.SetActive(false);
					sidecam.SetActive(false);
					animCamera.SetActive(true);
					AudioListener.pause = true;
					
					speedZero = true;
					paddle.SetActive(false);
					speedText.SetActive(false);
					
					// The dashboard is visible only in camera state 2, so it is hidden during the
					// cutscene and brought back afterwards.
					if(GameManager.Instance.currentCamera == 2){
					dashBoard.transform.localPosition = new Vector3(-8, 0, 6);
					}
					
					yield return new WaitForSeconds(1);
					GameManager.Instance.startTimer = false;
					
					animationObj.animation.Play("Take 001");
					animationObj.animation["Take 001"].speed = 2.5f;
					
					
					yield return new WaitForSeconds(10);
					
					if(GameManager.Instance.currentCamera == 2){
					dashBoard.transform.localPosition = new Vector3(0, 0, 6);
					}
					animCamera.SetActive(false);
					frontcam.SetActive(true);
					sidecam.SetActive(true);
					mainCamera.SetActive(true);
					animateDialog(GameObject.Find("SpotDialog"),new Vector3(0, 0, 6));
					
					// Spawns the hurdles and marks the game active; the player continues once
					// spotOk is pressed.
					enableLevels();
				}
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Undoes the arrival freeze by restoring the speedometer, the paddle, the timer, movement and
	/// audio; the level object and the dry-port hint stay hidden.
	/// </summary>
	public virtual  void spotOk (){
									animateDialog(GameObject.Find("SpotDialog"),new Vector3(-8, 0, 6));
									speedText.SetActive(true);
									paddle.SetActive(true);
									GameManager.Instance.startTimer = true;
									GameManager.Instance.pauseStatus = false;
									speedZero = false;
									AudioListener.pause = false;
	}
	
	/// <summary>
	/// Runs only when not already paused, so the toggle always sets pauseStatus to true; resumeBtn
	/// is what clears it.
	/// </summary>
	public virtual  void pauseButton (){
		
		if(!isGamePaused()){
			Debug.Log ("In    **********************************");
			GameManager.Instance.pauseStatus = !GameManager.Instance.pauseStatus;
			pauseGame();
			
		}
		
	}
	
	
	/// <summary>
	/// The first press dismisses eight of the tutorial hints, all of them except the dry-port hint.
	/// </summary>
	public virtual  void AccelDown (){
		
		accel.SetActive(false);
		brake.SetActive(false);
		speedoMetter.SetActive(false);
		steering.SetActive(false);
		setting.SetActive(false);
		map.SetActive(false);
		levelFuel.SetActive(false);
		transmission.SetActive(false);
		
		if(!isGamePaused()){
			isAccelEnabled = true;
		}
	}
	
	public virtual  void AccelUp (){
		
		if(!isGamePaused()){
			isAccelEnabled = false;
		}
		
	}
	
	public virtual  void BreakDown (){
		
		if(!isGamePaused()){
			isBreakEnabled = true;
		}
	}
	
	public virtual  void BreakUp (){
		
		
		
		if(!isGamePaused()){
			isBreakEnabled = false;
		}
		
	}
	
	/// <summary>
	/// Flips between Drive and Reverse and shows the matching gear indicator.
	/// </summary>
	public virtual void DriveForward (){
		
		if(!isGamePaused()){
			isDriveEnabled = !isDriveEnabled;
			
			if(isDriveEnabled){
				Reverse.SetActive(false);
				Forward.SetActive(true);
			}else{
				Forward.SetActive(false);
				Reverse.SetActive(true);
			}
			
		}
	}
	
	/// <summary>
	/// The counter increments before it is tested: 0→1 enables camera 0, 1→2 enables camera 1 and
	/// shows the dashboard at x 0, and 2→3 enables camera 2 and writes 0, so the next call returns
	/// to state 1.
	/// </summary>
	public virtual void SetCurrentCamera (){
		
		if(!isGamePaused()){
			
			GameManager.Instance.currentCamera = GameManager.Instance.currentCamera + 1;
			
			if(GameManager.Instance.currentCamera == 1){
				cameraArray[0].gameObject.camera.enabled = true;
				cameraArray[1].gameObject.camera.enabled = false;
				cameraArray[2].gameObject.camera.enabled = false;
				dashBoard.transform.localPosition = new Vector3(-8, 0, 6);
				
			}else if(GameManager.Instance.currentCamera == 2){
				Debug.Log("Enter in Camera");
				cameraArray[0].gameObject.camera.enabled = false;
				cameraArray[1].gameObject.camera.enabled = true;
				cameraArray[2].gameObject.camera.enabled = false;
				dashBoard.transform.localPosition = new Vector3(0, 0, 6);
				
			}else if(GameManager.Instance.currentCamera == 3){
				cameraArray[0].gameObject.camera.enabled = false;
				cameraArray[1].gameObject.camera.enabled = false;
				cameraArray[2].gameObject.camera.enabled = true;
				dashBoard.transform.localPosition = new Vector3(-8, 0, 6);
				GameManager.Instance.currentCamera = 0;
				
			}
		}
		
	}
	
	/// <summary>
	/// Clears the drive flag without the pause check and without swapping the gear indicators.
	/// </summary>
	public virtual  void DriveBack (){
		
		isDriveEnabled = false;
	}
	
	
	
	/// <summary>
	/// Clearing countingStatus stops activeLevel's port check, and gameoverStatus makes
	/// isGamePaused true, so input handlers stop responding.
	/// </summary>
	public virtual  void gameOver (){
		
		GameManager.Instance.overG = true;
		GameManager.Instance.isDryPortReached = false;
		GameManager.Instance.startTimer = false;
		GameManager.Instance.gameoverStatus = true;
		GameManager.Instance.countingStatus = false;
		
		gameStatus = "gameover";
		GameObject.Find("GameOverSound").audio.Play();
		showDialog();
	}
	
	/// <summary>
	/// Example: with trackcounter 3, winning level 3 makes currentLevel 4, which is above 3, so the
	/// counter becomes 4. Winning level 1 again makes currentLevel 2, which is not above 4, so the
	/// counter is unchanged. It rises by at most one per win and stops at 10.
	/// </summary>
	public virtual  void gameWin (){
		
		GameManager.Instance.winG = true;
		GameManager.Instance.pauseStatus = true;
		gameStatus = "win";
		GameObject.Find("WinSound").audio.Play();
		showDialog();
		
		GameManager.Instance.currentLevel = GameManager.Instance.currentLevel + 1;
		
		int trackNumber = PlayerPrefs.GetInt ("trackcounter", 0);
		if (trackNumber < 10 && GameManager.Instance.currentLevel > trackNumber)
		{
			trackNumber++;
			PlayerPrefs.SetInt("trackcounter", trackNumber);
		}
	}
	
	public virtual  void pauseGame (){
		
		
		GameManager.Instance.pauseG = true;
		GameManager.Instance.pauseStatus = true;
		gameStatus = "pause";
		showDialog();
	}
	
	/// <summary>
	/// Hides the texts and buttons that do not fit gameStatus; resetFinalDialog shows them again
	/// after a resume. It also adds a FinalSceneAds component each time it runs.
	/// </summary>
	public virtual void showDialog (){
		
		if(gameStatus == "gameover"){
			winText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			nextLevelBtn.SetActive(false);
		}else if(gameStatus == "win"){
			gameOverText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			// gameWin calls this before it increments currentLevel, so the next button is hidden
			// once level 10, the last, is won.
			if(GameManager.Instance.currentLevel == 10){
				nextLevelBtn.SetActive(false);
			}
		}else if(gameStatus == "pause"){
			winText.SetActive(false);
			gameOverText.SetActive(false);
			nextLevelBtn.SetActive(false);
		}
		
		GameObject.Find("ResettingObject").AddComponent("FinalSceneAds");
		
		// Slides in to world x 0 while keeping y and z; when it finishes after 0.5 seconds,
		// stopEnvironment freezes time and audio.
		iTween.MoveTo(dialogBox,iTween.Hash("position",new Vector3(0, dialogBox.transform.position.y, dialogBox.transform.position.z),"easeType",iTween.EaseType.easeOutBounce,"time",0.5f,"onComplete","stopEnvironment","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Restores timeScale before starting the tween, because this tween does not ignore the time
	/// scale and would not advance at 0.
	/// </summary>
	public virtual  void resumeBtn (){
		
		Debug.Log ("Resume button clicked !");
		GameManager.Instance.pauseStatus = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
		iTween.MoveTo(dialogBox,iTween.Hash("position",new Vector3(-8, dialogBox.transform.position.y, dialogBox.transform.position.z),"easeType",iTween.EaseType.easeOutBounce,"islocal",true,"time",0.5f,"onComplete","resetFinalDialog","oncompletetarget",gameObject));

	}
	
	public virtual  void mainMenuBtn (){
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// gameWin has already advanced currentLevel, so it is stepped back to replay the level just
	/// won.
	/// </summary>
	public virtual void replayBtn (){
		
		if(gameStatus == "win") GameManager.Instance.currentLevel = GameManager.Instance.currentLevel - 1;
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Reloading the same scene plays the next level because gameWin has already incremented
	/// currentLevel. Being an iterator, it runs only when started as a coroutine; a plain call
	/// executes none of its body.
	/// </summary>
	public virtual IEnumerator NextBtn (){
		Time.timeScale = 1;
		GameManager.Instance.nextlevel = true;
		iTween.MoveTo(GameObject.Find("RestartBtn"),iTween.Hash("position",new Vector3(7,	GameObject.Find("RestartBtn").transform.position.y, GameObject.Find("RestartBtn").transform.position.z), "easeType",iTween.EaseType.linear, "time",2.5f,"islocal", true));
		iTween.MoveTo(GameObject.Find("MainMenuBtn"),iTween.Hash("position",new Vector3(-7,	GameObject.Find("MainMenuBtn").transform.position.y, GameObject.Find("MainMenuBtn").transform.position.z), "easeType",iTween.EaseType.linear, "time",2.5f,"islocal", true));
		iTween.MoveTo(GameObject.Find("NextButton"),iTween.Hash("position",new Vector3(7,	GameObject.Find("NextButton").transform.position.y, GameObject.Find("NextButton").transform.position.z), "easeType",iTween.EaseType.linear, "time",2.5f,"islocal", true));
		yield return new WaitForSeconds(5.0f);
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	/// <summary>
	/// Called when resumeBtn's slide-out finishes, so the next showDialog starts with all of these
	/// visible.
	/// </summary>
	public virtual  void resetFinalDialog (){
		winText.SetActive(true);
		gameOverText.SetActive(true);
		pauseText.SetActive(true);
		nextLevelBtn.SetActive(true);
	}
	public virtual bool isGamePaused (){
		return GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus;
	}
	
	/// <summary>
	/// LuGuage must still be active for Find to return it, so this works only once per scene load.
	/// </summary>
	public virtual  void loadCars (int num){
	
	
	Debug.Log ("LoadCar");	
			
	
		GameObject.Find("Luguage").SetActive(false);
		GameManager.Instance.numBoxes = 0;
		
		StartCoroutine(showNotification(GameObject.Find("Loaded")));
		GameObject.Find("BoxSound").audio.Play();
		
	}
	
	/// <summary>
	/// Blocks input for 3 seconds: 2 seconds shown, then 1 second while it slides out.
	/// </summary>
	public virtual IEnumerator showNotification (GameObject gameObj){

		GameManager.Instance.pauseStatus = true;
		animateDialog(gameObj,new Vector3(0, 0, 6));
		yield return new WaitForSeconds(2.0f);
		animateDialog(gameObj,new Vector3(-8, 0, 6));
		yield return new WaitForSeconds(1);
		GameManager.Instance.pauseStatus = false;
		
	}
	
	/// <summary>
	/// Ignores the time scale, so these dialogs still move while stopEnvironment holds timeScale at
	/// 0.
	/// </summary>
	public virtual  void animateDialog (GameObject gameObj, Vector3 points){
		iTween.MoveTo(gameObj,iTween.Hash("position",points,"islocal",true,"easeType",iTween.EaseType.easeOutBounce,"time",0.5f,"ignoretimescale",true));
	}
	
	public virtual  void showHelpScreen (){
		
		if(GameManager.Instance.pauseStatus == false){
			GameManager.Instance.helpEnable = false;
			GameManager.Instance.pauseStatus = true;
			animateDialog(GameObject.Find("HelpScreen"),new Vector3(0, 0, 6));
		}
		
		
	}
	
	/// <summary>
	/// Clears pauseStatus unconditionally, so closing help also unpauses a game paused by other
	/// means.
	/// </summary>
	public virtual  void hideHelpScreen (){
		animateDialog(GameObject.Find("HelpScreen"),new Vector3(-8, 0, 6));
		
		GameManager.Instance.countingStatus = true;
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
		
		NotificationEnabler();
	}
	
	public virtual IEnumerator stopEnvironment (){
		Debug.Log("Stop Environment called!");
		AudioListener.pause = true;
		Time.timeScale = 0;
		yield return new WaitForSeconds(1.0f);
		
	}
	
	public virtual  void resumeEnvironment (){
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	public virtual  void levelMapIndicator (){
		
		GameManager.Instance.ZoomInOutModifier(GameObject.Find("Pin"),0.5f,15.0f,1.0f,15.0f);
	}
	
	/// <summary>
	/// Example: on level 3 it activates hurdles 0 to 2 and parents them to parentObject;
	/// activeLevels becomes true only if currentLevel is at least 1.
	/// </summary>
	public virtual  void enableLevels (){
		
		for(int i = 0; i < GameManager.Instance.currentLevel; i++){
			
			GameManager.Instance.activeLevels = true;
			
			hurdlesArray[i].SetActive(true);
			hurdlesArray[i].transform.parent = parentObject.transform;
		}
		
		GameManager.Instance.isGameActive = true;
		
	}
	/// <summary>
	/// The left and right flags stay true from button press to release.
	/// </summary>
	public virtual void left (){
		
		GameManager.Instance.left = true;
		
	}
	
	public virtual void leftup() {
		
		GameManager.Instance.left = false;
		
		
	}
	public virtual void right (){
		
		GameManager.Instance.right = true;
		
	}
	
	public virtual void rightup (){
		
		GameManager.Instance.right = false;
		
	}
	
	/// <summary>
	/// Uses the parity of the counter before incrementing it: on even values the manual panel is
	/// hidden and WheelRotate is enabled, on odd values the reverse. Successive calls therefore
	/// alternate.
	/// </summary>
	public virtual void Switchuser (){
		
		if(GameManager.Instance.controlls % 2 == 0){
			ManaulControlls.SetActive(false);
			(PlayerObj.GetComponent("WheelRotate") as MonoBehaviour).enabled = true;
		}else {
			(PlayerObj.GetComponent("WheelRotate") as MonoBehaviour).enabled = false;
			ManaulControlls.SetActive(true);
		}
		
		GameManager.Instance.controlls = GameManager.Instance.controlls + 1;
		
	}
	
	/// <summary>
	/// Keeps FuelEmpty set so the run-out branch in Update cannot fire again, then ends the run.
	/// </summary>
	public virtual void SkipBuyFuel (){
		
		speedText.SetActive(true);
		animateDialog(GameObject.Find("FuelRunout"),new Vector3(-8, 0, 6));
		GameManager.Instance.FuelEmpty = true;
		gameOver();
		
	}
	
	/// <summary>
	/// lapTime is below 1 when the dialog opens, so adding 220 leaves it just under 221; Update
	/// recomputes timerTime from it on the next frame.
	/// </summary>
	public virtual void  buyFuelFree (){
		
		Debug.Log ("Emter in Fuels");				
		GameManager.Instance.timerTime = 220;
		GameManager.Instance.FuelEmpty = false;
		
		speedText.SetActive(true);
		animateDialog(GameObject.Find("FuelRunout"),new Vector3(-8, 0, 6));
		
		lapTime += 220;
		GameManager.Instance.pauseStatus = false;
		speedZero = false;
		
		GameObject.Find("ResettingObject").AddComponent("FreeAds");
		
	}
	
	public virtual  void settingDialog (){
		
		accel.SetActive(false);
		brake.SetActive(false);
		speedoMetter.SetActive(false);
		steering.SetActive(false);
		setting.SetActive(false);
		map.SetActive(false);
		levelFuel.SetActive(false);
		transmission.SetActive(false);
		
		// Opens or closes the settings only while not paused; the hints above are hidden either
		// way.
		if(GameManager.Instance.pauseStatus == false){
			if(showSettings == 2){
				Debug.Log("False");
				setDialog.SetActive(false);
				showSettings = 1;
			}else if(showSettings == 1){
				Debug.Log("true");
				setDialog.SetActive(true);
				showSettings = showSettings + 1;
			}
			
		}
		
	}
	/// <summary>
	/// Resets only the field; the stored FirstTime preference is untouched.
	/// </summary>
	public virtual void Main (){

		isFirstTime = 0;
	}
}
