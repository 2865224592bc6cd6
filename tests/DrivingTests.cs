/*
 * Drives the game's main scene (scene 2) through the GameTest helpers. Each test sets the mode and
 * level on the shared GameManager and loads the scene, then advances engine time with "wait"
 * commands and presses buttons with "tap" commands. It then checks which objects are active, their
 * local x positions, audio flags and GameManager fields. Panels are expected at x 0 once they have
 * been brought up and at -8 once they have been put away. RunOutOfFuel and ParkAtPort build the
 * starting states shared by the fuel tests and the unloading tests, so their own asserts also
 * guard those tests' preconditions.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
    /// <summary>
    /// These are the level-1 hint objects. The first test expects all nine active once the intro is
    /// over, and LaterLevelsGetNoHintsAndLessLife expects none of them at level 5.
    /// </summary>
    static readonly string[] Hints = { "ToturialAcc", "ToturialBrake", "ToturialSpeedo", "ToturialSteering", "ToturialMap", "ToturialSetting", "ToturialFuel", "ToturialTransmision", "ToturialDryport" };

    /// <summary>
    /// Fetched through Obj on every use, so it always finds the Controlls of whichever scene is
    /// loaded at that moment.
    /// </summary>
    Controlls Controls { get { return Obj("Controlls").GetComponent<Controlls>(); } }

    /// <summary>
    /// The 190 s and 30 s waits bracket the 220 the timer is seen to start from in
    /// FreeModeBurnsNoFuel. The warning sound must already play before the end, and by 220 s the
    /// fuel must be empty, the game paused and FuelRunout brought to x 0.
    /// </summary>
    void RunOutOfFuel()
    {
        Drive(2, 1);
        Do("wait 190");
        Assert.True(Obj("FuelSound").audio.isPlaying);
        Do("wait 30");
        Assert.True(Game.FuelEmpty && Game.pauseStatus);
        Assert.Equal(0, X("FuelRunout"));
        Assert.False(Active("SpeedMeter"));
    }

    [Fact]
    public void FirstLevelShowsTheHintsAfterTheIntroCamera()
    {
        // The mode and level are set before Open, because the scene reads them while it loads.
        // Open runs a single frame, so the life and vanMove checked next are the values set at
        // load time.
        Game.selectedMode = 2;
        Game.currentLevel = 1;
        Open(2);
        Assert.Equal(230, Game.life);
        Assert.Equal(2, Game.vanMove);
        // At 2.1 s the 2.5 s intro camera is still running: WheelerCamera and the first hint are
        // on, and Main_Camera and the last hint are still off.
        Do("wait 2.1");
        Assert.True(Active("WheelerCamera") && Active("ToturialAcc"));
        Assert.False(Active("Main_Camera") || Active("ToturialDryport"));
        // At 3.7 s in total the intro is over, so every hint, the three driving cameras and the
        // timer must be on.
        Do("wait 1.6");
        foreach (string hint in Hints) Assert.True(Active(hint));
        Assert.False(Active("WheelerCamera"));
        Assert.True(Active("Main_Camera") && Active("FrontCam") && Active("SideCam"));
        Assert.True(Game.startTimer);
    }

    [Fact]
    public void LaterLevelsGetNoHintsAndLessLife()
    {
        Drive(2, 5);
        Do("wait 2");
        foreach (string hint in Hints) Assert.False(Active(hint));
        // Both values are a fifth of level 1's (230 / 5 = 46 and 2 / 5 = 0.4). The last argument
        // compares vanMove to 4 decimal places.
        Assert.Equal(46, Game.life);
        Assert.Equal(0.4f, Game.vanMove, 4);
    }

    [Fact]
    public void FuelRunsOutOnceAndFreeFuelRefills()
    {
        RunOutOfFuel();
        // The panel is moved off by hand. If it is still at -8 a second later, the fuel-out state
        // has not fired a second time.
        Obj("FuelRunout").transform.localPosition = new Vector3(-8, 0, 6);
        Do("wait 1");
        Assert.Equal(-8, X("FuelRunout"));
        Do("tap Controlls buyFuelFree", "wait 1");
        Assert.Equal(-8, X("FuelRunout"));
        // The refill puts the timer back to 220, and the 1 s wait takes it to 219.
        Assert.Equal(219, Game.timerTime);
        Assert.False(Game.FuelEmpty || Game.pauseStatus);
        Assert.NotNull(Obj("ResettingObject").GetComponent<FreeAds>());
        // Count counts matches in the captured console output, so the ad sequence must have been
        // asked for exactly once.
        Assert.Equal(1, Count("GSSdk.ShowSequence 3"));
    }

    [Fact]
    public void SkippingFuelEndsTheGame()
    {
        RunOutOfFuel();
        // After 0.6 s the game-over dialog is in place: only GameOverText shows, while the resume,
        // next and win parts stay hidden.
        Do("tap Controlls SkipBuyFuel", "wait 0.6");
        Assert.True(Game.overG && Game.gameoverStatus);
        Assert.True(Obj("GameOverSound").audio.isPlaying);
        Assert.Equal(0, X("DialogBox"));
        Assert.True(Active("GameOverText"));
        Assert.False(Active("ResumeBtn") || Active("NextButton") || Active("WinText"));
        Assert.Equal(-8, X("FuelRunout"));
    }

    [Fact]
    public void FreeModeBurnsNoFuel()
    {
        Drive(1, 1);
        Do("wait 5");
        // In mode 1 the timer stays at 220 after 5 s, while mode 2 counts it down.
        Assert.Equal(220, Game.timerTime);
    }

    [Fact]
    public void PedalsAndGearFollowTheButtons()
    {
        Drive(2, 1);
        // 2.6 s from Drive plus 1.2 s puts the test past the intro, so ToturialAcc is visible and
        // the accelerator tap must hide it.
        Do("wait 1.2", "tap Controlls AccelDown");
        Assert.True(Controls.isAccelEnabled);
        Assert.False(Active("ToturialAcc"));
        Do("tap Controlls AccelUp", "tap Controlls BreakDown");
        Assert.False(Controls.isAccelEnabled);
        Assert.True(Controls.isBreakEnabled);
        // DriveForward toggles the gear display. The first tap after the start shows GearR, and
        // the next one shows GearD.
        Do("tap Controlls BreakUp", "tap Controlls DriveForward");
        Assert.False(Controls.isBreakEnabled);
        Assert.True(Active("GearR"));
        Assert.False(Active("GearD"));
        Do("tap Controlls DriveForward");
        Assert.True(Active("GearD"));
        Assert.False(Active("GearR"));
        Do("tap Controlls DriveBack");
        Assert.False(Controls.isDriveEnabled);
    }

    [Fact]
    public void ControlsAreIgnoredWhilePausedOrOver()
    {
        Drive(1, 1);
        // The first pass sets pauseStatus and the second sets gameoverStatus. In both passes every
        // tap must leave the start state unchanged: no pedals, no pause, drive still on and camera
        // 1.
        for (int i = 0; i < 2; i++)
        {
            Game.pauseStatus = i == 0;
            Game.gameoverStatus = i == 1;
            Do("tap Controlls AccelDown", "tap Controlls BreakDown", "tap Controlls DriveForward", "tap Controlls SetCurrentCamera", "tap Controlls pauseButton");
            Assert.False(Controls.isAccelEnabled || Controls.isBreakEnabled || Game.pauseG);
            Assert.True(Controls.isDriveEnabled);
            Assert.Equal(1, Game.currentCamera);
        }
    }

    [Fact]
    public void TiltSteersUntilTheManualPanelIsOn()
    {
        Drive(1, 1);
        Do("tilt -0.5", "wait 0.1");
        Assert.True(Game.left && !Game.right);
        Do("tilt 0.5", "wait 0.1");
        Assert.True(Game.right && !Game.left);
        // Tilt is reset to 0 first so that it can't fight the buttons. Two Switchuser taps are
        // needed before Manual shows and WheelRotate is disabled.
        Do("tilt 0", "tap Controlls Switchuser", "tap Controlls Switchuser");
        Assert.True(Active("Manual"));
        Assert.False(Obj("Player").GetComponent<WheelRotate>().enabled);
        // Manual buttons set left and right independently, so both can be true at once, unlike
        // tilt steering.
        Do("tap Controlls left", "tap Controlls right");
        Assert.True(Game.left && Game.right);
        Do("tap Controlls leftup", "tap Controlls rightup");
        Assert.False(Game.left || Game.right);
        Do("tap Controlls Switchuser");
        Assert.False(Active("Manual"));
        Assert.True(Obj("Player").GetComponent<WheelRotate>().enabled);
    }

    [Fact]
    public void CameraButtonCyclesThreeCamerasAndShowsTheDashboardOnTheSecond()
    {
        Drive(1, 1);
        Camera[] cameras = { Obj("Main_Camera").camera, Obj("FrontCam").camera, Obj("SideCam").camera };
        // press % 3 selects the camera expected on. Press 0 gives Main_Camera with currentCamera
        // 1, press 1 gives FrontCam with the dashboard at 0 and currentCamera 2, and press 2 gives
        // SideCam with currentCamera 0. Press 3 wraps back to the first case.
        for (int press = 0; press < 4; press++)
        {
            int on = press % 3;
            for (int i = 0; i < 3; i++) Assert.Equal(i == on, cameras[i].enabled);
            Assert.Equal(on == 1 ? 0 : -8, X("DashBoard"));
            Assert.Equal(on == 2 ? 0 : on + 1, Game.currentCamera);
            Do("tap Controlls SetCurrentCamera");
        }
    }

    [Fact]
    public void PauseDialogResumesReplaysAndGoesToTheMenu()
    {
        Drive(1, 1);
        // Pausing sets timeScale to 0, shows the pause variant of the dialog, adds a FinalSceneAds
        // to ResettingObject and logs one ad sequence.
        Do("tap Controlls pauseButton", "wait 0.6");
        Assert.Equal(0, X("DialogBox"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseText") && Active("ResumeBtn"));
        Assert.False(Active("WinText") || Active("NextButton"));
        Assert.NotNull(Obj("ResettingObject").GetComponent<FinalSceneAds>());
        Assert.Equal(1, Count("GSSdk.ShowSequence 2"));
        // Resuming restores timeScale 1. WinText and NextButton, which the pause dialog hides,
        // come back on.
        Do("tap Controlls resumeBtn", "wait 0.6");
        Assert.Equal(-8, X("DialogBox"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("WinText") && Active("NextButton"));
        Assert.False(Game.pauseStatus);
        // Replay from the pause dialog must restore time, close the dialog and make Main_Camera
        // the active camera again.
        Do("tap Controlls pauseButton", "wait 0.6", "tap Controlls replayBtn", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(-8, X("DialogBox"));
        Assert.True(Obj("Main_Camera").camera.enabled && !Obj("SideCam").camera.enabled);
        Do("tap Controlls mainMenuBtn");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SettingsHelpMapAndEnvironment()
    {
        Drive(1, 1);
        Do("tap Controlls settingDialog");
        Assert.True(Active("SettingDialog"));
        Do("tap Controlls settingDialog");
        Assert.False(Active("SettingDialog"));
        // While the help screen is up the game is paused, and the settingDialog tap has no effect.
        Do("tap Controlls showHelpScreen", "wait 0.6", "tap Controlls settingDialog");
        Assert.Equal(0, X("HelpScreen"));
        Assert.True(Game.pauseStatus);
        Assert.False(Active("SettingDialog"));
        Do("tap Controlls hideHelpScreen", "wait 0.6");
        Assert.Equal(-8, X("HelpScreen"));
        Assert.False(Game.pauseStatus);
        // The map pin starts below scale 1 and has grown to 15 after 1.1 s.
        Do("tap Controlls levelMapIndicator");
        Assert.True(Obj("Pin").transform.localScale.x < 1);
        Do("wait 1.1");
        Assert.Equal(15, Obj("Pin").transform.localScale.x, 3);
        // The test sets the paused state by hand so that it checks only what resumeEnvironment
        // undoes.
        Time.timeScale = 0;
        AudioListener.pause = true;
        Do("tap Controlls resumeEnvironment");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    void ParkAtPort()
    {
        // Placing the player at (40, 0, 0) starts the port sequence: the animation camera replaces
        // Main_Camera and the Level object is hidden.
        Do("move Player 40 0 0");
        Assert.True(Active("AnimCamera"));
        Assert.False(Active("Main_Camera") || Active("Level"));
        // After 11.6 s the wheeler animation is playing and the spot dialog is in place. spotOk
        // then closes it.
        Do("wait 11.6");
        Assert.Equal("Take 001", Obj("AnimationWheeler").animation.playing);
        Assert.Equal(0, X("SpotDialog"));
        Do("tap Controlls spotOk", "wait 0.6");
    }

    [Fact]
    public void ParkingOnTheDryPortBringsOutTheLevelsTargets()
    {
        Drive(2, 3);
        ParkAtPort();
        Assert.Equal(-8, X("SpotDialog"));
        // Level 3 brings out three targets.
        Assert.Equal(3, Obj("Targets").transform.childCount);
        Assert.True(Game.isGameActive && Game.startTimer);
        Assert.True(Active("Main_Camera") && Active("Paddle"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void DryPortNeedsBothWheelsInside()
    {
        Drive(2, 1);
        // The player is left at z = -5 and at z = 5 beside the spot that ParkAtPort uses. Even 12
        // s later, longer than ParkAtPort's 11.6 s, the port is not reached and no targets appear.
        Do("move Player 40 0 -5", "wait 1", "move Player 40 0 5", "wait 12");
        Assert.False(Game.isDryPortReached);
        Assert.True(Active("Main_Camera"));
        Assert.Equal(0, Obj("Targets").transform.childCount);
    }

    [Fact]
    public void UnloadingAtATargetRemovesIt()
    {
        Drive(2, 2);
        ParkAtPort();
        // Driving to (0, 0, 30) after parking reaches a target, switches to AnimCamera, hides the
        // speed meter and brings UnloadBtn to x 3.29.
        Do("move Player 0 0 30", "wait 0.6");
        Assert.Equal(117, Obj("UpperBarProgress").GetComponent<tk2dSlicedSprite>().dimensions.x);
        Assert.True(Active("AnimCamera"));
        Assert.False(Active("SpeedMeter"));
        Assert.Equal(3.29f, X("UnloadBtn"), 2);
        Do("tap Player unloading");
        Assert.Equal("Take 0010", Obj("AnimationWheeler").animation.playing);
        Assert.True(Game.pauseStatus);
        // The game pauses for the "Take 0010" unloading clip and resumes by 7 s.
        Do("wait 7");
        Assert.False(Game.pauseStatus);
        Assert.True(Active("Main_Camera") && Active("SpeedMeter"));
        Assert.Equal(2, Obj("Targets").transform.childCount);
        // The target count drops from 2 to 1 between 7 s and 10 s after the tap, and the level
        // does not change.
        Do("wait 3");
        Assert.Equal(1, Obj("Targets").transform.childCount);
        Assert.Equal(2, Game.currentLevel);
    }

    [Fact]
    public void LastTargetWinsAndNextLoadsTheNextLevel()
    {
        PlayerPrefs.SetInt("trackcounter", 1);
        Drive(2, 1);
        ParkAtPort();
        // A level-1 run has one target, so a single unload reaches the win. That raises
        // currentLevel to 2 and trackcounter from 1 to 2.
        Do("move Player 0 0 30", "tap Player unloading", "wait 10.1");
        Assert.Equal(2, Game.currentLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("trackcounter"));
        Assert.True(Obj("WinSound").audio.isPlaying);
        Assert.True(Active("NextButton") && Active("WinText"));
        Assert.False(Active("GameOverText") || Active("ResumeBtn"));
        Do("wait 0.6", "tap Controlls NextBtn", "wait 5.1");
        // 115 is half of level 1's 230, which shows the level-2 scene was loaded by NextBtn.
        Assert.Equal(115, Game.life);
        Assert.False(Active("Target"));
    }

    [Fact]
    public void WinRaisesTheTrackCounterUpToTenOnlyAndReplayKeepsTheLevel()
    {
        PlayerPrefs.SetInt("trackcounter", 5);
        Drive(1, 2);
        // Setting isGameWin skips the driving. A level-2 win leaves a counter of 5 unchanged, and
        // replay keeps currentLevel at 2.
        Game.isGameWin = true;
        Do("wait 0.1");
        Assert.Equal(5, PlayerPrefs.GetInt("trackcounter"));
        Do("tap Controlls replayBtn", "wait 0.1");
        Assert.Equal(2, Game.currentLevel);
        PlayerPrefs.SetInt("trackcounter", 9);
        // A level-10 win takes the counter from 9 to 10 and shows no NextButton. A second win
        // leaves it at 10.
        Drive(1, 10);
        Game.isGameWin = true;
        Do("wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt("trackcounter"));
        Assert.False(Active("NextButton"));
        Game.isGameWin = true;
        Do("wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt("trackcounter"));
    }

    [Fact]
    public void LoadingCarsShowsTheNotice()
    {
        Drive(1, 1);
        // loadCars hides Luguage, pauses the game and brings the Loaded notice in. By 3.1 s the
        // notice is back out and the pause has ended.
        Do("tap Controlls loadCars 1", "wait 0.6");
        Assert.False(Active("Luguage"));
        Assert.True(Game.pauseStatus);
        Assert.True(Obj("BoxSound").audio.isPlaying);
        Assert.Equal(0, X("Loaded"));
        Do("wait 2.5");
        Assert.Equal(-8, X("Loaded"));
        Assert.False(Game.pauseStatus);
    }

    [Fact]
    public void HittingAWalkerPlaysItsDeathClipThenHidesIt()
    {
        Drive(1, 1);
        for (int k = 1; k <= 4; k++)
        {
            // The walker is fetched before the hit, because once it is destroyed the stub makes it
            // compare equal to null.
            GameObject walker = Obj("Walker" + k);
            Vector3 hit = walker.transform.position;
            Obj("Player").transform.position = hit;
            // One frame at the walker's position is enough to remove it and start its death clip
            // at the same x.
            Engine.Frame();
            Assert.True(walker == null);
            Assert.True(Active("DeathAnim" + k));
            Assert.Equal(hit.x, Obj("DeathAnim" + k).transform.position.x, 1);
            Assert.Equal("Take 001", Obj("DeathAnim" + k).animation.playing);
        }
        // The death objects are hidden again within 2.1 s.
        Do("wait 2.1");
        for (int k = 1; k <= 4; k++) Assert.False(Active("DeathAnim" + k));
    }
}
