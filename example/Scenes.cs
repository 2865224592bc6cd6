// The three scenes of the game, built as the scripts expect to find them: the objects they look
// up by name, the components they reach and the fields an inspector would fill.
using UnityEngine;

/// <summary>
/// Builds each scene from named objects plus the components and fields that the scripts need. The
/// builders only create objects and set fields, and the scripts' Start runs on the next
/// Engine.Frame.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The keys are the level numbers that Application.LoadLevel and Engine.LoadLevel take: 0 is
    /// the main menu, 1 is track selection and 2 is driving. A level with no entry here makes the
    /// dictionary lookup in Engine.LoadLevel throw KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes[0] = MainMenu;
        Engine.Scenes[1] = TrackSelection;
        Engine.Scenes[2] = Driving;
    }

    /// <summary>
    /// Gives a new object a name and a world position, and any coordinate left out is 0. It returns
    /// the object so that the caller can add components in the same expression.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Creates one bare object at the origin for each space-separated name. These objects carry no
    /// component, only a name to be found by.
    /// </summary>
    static void Plain(string names)
    {
        foreach (string name in names.Split(' ')) Obj(name);
    }

    /// <summary>
    /// Adds a box collider of the given size and returns the same object for chaining.
    /// Engine.Physics tests these boxes for overlap. A pair counts as a trigger when either box has
    /// isTrigger set, so the pair gets OnTriggerEnter and OnTriggerExit instead of
    /// OnCollisionEnter.
    /// </summary>
    static GameObject Box(GameObject g, float x, float y, float z, bool trigger)
    {
        Collider c = g.AddComponent<Collider>();
        c.size = new Vector3(x, y, z);
        c.isTrigger = trigger;
        return g;
    }

    static void MainMenu()
    {
        GameObject sound = Obj("BgSound");
        // Play is called before BgSoundController is added, so the music is already playing when
        // that script's Start first runs.
        sound.AddComponent<AudioSource>().Play();
        sound.AddComponent<BgSoundController>();
        GameObject menu = Obj("MainMenu");
        menu.AddComponent<LockInApps>();
        menu.AddComponent<MainMenuScript>();
        // The store object gets its product IDs as an inspector would set them, and the only ID is
        // the remove-ads product.
        Obj("Store").AddComponent<SoomlaFoo>().purchaseIDs = new[] { "com.example.trucks.remove_ads" };
        Plain("RestoreBtn HelpScreen ExitDialog RateUs NewUpdate");
        // ModeSelect is the only menu object placed away from the origin, at x = -8.
        Obj("ModeSelect", -8);
    }

    static void TrackSelection()
    {
        SelectionScript selection = Obj("Selection").AddComponent<SelectionScript>();
        // The collection's names give sprite ID 0 to "track" and ID 1 to "level_lock".
        // Program.Show prints spriteNames[spriteId], so any other ID would throw there.
        selection.collection = new tk2dSpriteCollectionData { spriteNames = new[] { "track", "level_lock" } };
        Obj("LoadingUppers").AddComponent<tk2dSlicedSprite>();
        Plain("LoadingBar ProgressDialog BackLoading");
        // Lays out ten tracks in two rows of five. x = (i - 1) % 5 * 3 - 6 gives -6, -3, 0, 3 or
        // 6, and y is 2 for tracks 1 to 5 and -1 for tracks 6 to 10. For example, Track7 sits at
        // (-3, -1, 0). Each LevelPreN object stays at the origin.
        for (int i = 1; i <= 10; i++)
        {
            Obj("LevelPre" + i);
            Obj("Track" + i, (i - 1) % 5 * 3 - 6, i <= 5 ? 2 : -1);
        }
    }

    static void Driving()
    {
        Plain("ToturialAcc ToturialBrake ToturialSpeedo ToturialSteering ToturialMap ToturialSetting ToturialFuel ToturialTransmision ToturialDryport");
        Plain("Paddle SpeedMeter GearD GearR SettingDialog Manual HelpDialog1 TimerTxt Level ResettingObject Luguage Pin");
        Plain("GameOverText WinText PauseText ResumeBtn NextButton RestartBtn MainMenuBtn");
        Obj("MC fbx1");
        Obj("UnloadBtn", 8, 1.44f, 6.916002f);
        // The dashboard and the dialogs all share the position (-8, 0, 6).
        foreach (string dialog in "DashBoard DialogBox FuelRunout SpotDialog HelpScreen Loaded".Split(' ')) Obj(dialog, -8, 0, 6);
        foreach (string sound in "FuelSound GameOverSound WinSound BoxSound".Split(' ')) Obj(sound).AddComponent<AudioSource>();
        Obj("UpperBarProgress").AddComponent<tk2dSlicedSprite>();
        Obj("AnimationWheeler").AddComponent<Animation>();
        // The order is relied on below: index 0 is the main camera, 1 front, 2 side, 3 wheeler and
        // 4 animation.
        GameObject[] cameras = new GameObject[5];
        string[] cameraNames = { "Main_Camera", "FrontCam", "SideCam", "WheelerCamera", "AnimCamera" };
        for (int i = 0; i < 5; i++)
        {
            cameras[i] = Obj(cameraNames[i]);
            cameras[i].AddComponent<Camera>();
        }
        // Only the animation camera starts inactive, so Show reports it as inactive until a script
        // turns it on.
        cameras[4].SetActive(false);

        GameObject targets = Obj("Targets");
        GameObject[] hurdles = new GameObject[10];
        // Ten trigger hurdles, 4 units on a side, spaced 15 apart along z from 30, so hurdle 9 is
        // at z = 165. All start inactive, so Engine.Physics ignores them until one is activated.
        for (int i = 0; i < 10; i++)
        {
            hurdles[i] = Box(Obj("Target", 0, 0, 30 + 15 * i), 4, 4, 4, true);
            hurdles[i].SetActive(false);
        }
        // DryPort is a 10 × 4 × 10 trigger at x = 40. The player's 2 × 2 × 4 box meets it when the
        // two centres are within 6 units on x (5 + 1) and within 7 units on z (5 + 2).
        Box(Obj("DryPort", 40, 0, 0), 10, 4, 10, true);

        // Physics only tests pairs in which one box has a rigidbody. The player's box is solid, so
        // it raises OnTriggerEnter against the hurdles, DryPort and Checkpoint, and
        // OnCollisionEnter against the solid walkers.
        GameObject player = Box(Obj("Player"), 2, 2, 4, false);
        player.AddComponent<Rigidbody>();
        // The two wheels are children of the player, placed 1.5 units in front of and behind its
        // centre and 0.5 units below it.
        Obj("WheelFL", 0, -0.5f, 1.5f).transform.parent = player.transform;
        Obj("WheelRR", 0, -0.5f, -1.5f).transform.parent = player.transform;
        Testing testing = player.AddComponent<Testing>();
        testing.parentGameobj = targets;
        testing.mainCamera = cameras[0];
        testing.animationCamera = cameras[4];
        // Makes four pedestrians at x = -30 and z = 0, 15, 30 and 45. Each has a walk target 6
        // units further along z and a time of 4. Their tags are "papulation", "papulation1",
        // "papulation2" and "papulation3".
        GameObject[] deaths = new GameObject[4];
        for (int k = 0; k < 4; k++)
        {
            deaths[k] = Obj("DeathAnim" + (k + 1));
            deaths[k].AddComponent<Animation>();
            GameObject walker = Box(Obj("Walker" + (k + 1), -30, 0, 15 * k), 1, 2, 1, false);
            walker.tag = k == 0 ? "papulation" : "papulation" + k;
            MovePopulation walk = walker.AddComponent<MovePopulation>();
            walk.destPoint = Obj("WalkerPoint" + (k + 1), -30, 0, 15 * k + 6);
            walk.time = 4;
        }
        testing.DeathAnim1 = deaths[0];
        testing.DeathAnim2 = deaths[1];
        testing.DeathAnim3 = deaths[2];
        testing.DeathAnim4 = deaths[3];
        player.AddComponent<WheelRotate>();

        GameObject car = Box(Obj("TrafficCar", 100, 0, 100), 4, 2, 4, true);
        car.AddComponent<Rigidbody>();
        waypoints traffic = car.AddComponent<waypoints>();
        // Three waypoints, each 12 units from the car: ahead of it on z, to one side on x and
        // behind it on z.
        traffic.target = new[] { Obj("Waypoint1", 100, 0, 112).transform, Obj("Waypoint2", 112, 0, 100).transform, Obj("Waypoint3", 100, 0, 88).transform };
        // Wheelmesh gets an empty array, not null.
        traffic.Wheelmesh = new Transform[0];
        // Only Waypoint1 starts active, so the car, which is a trigger with a rigidbody, can only
        // overlap that waypoint first.
        foreach (Transform point in traffic.target) Box(point.gameObject, 2, 2, 2, true).SetActive(point == traffic.target[0]);

        ItweenPutonPath follower = Obj("PathFollower").AddComponent<ItweenPutonPath>();
        // Four path points forming a 20-unit square between x 60 and 80 and between z -40 and -60.
        follower.waypointArray = new[] { Obj("PathPoint1", 60, 0, -40).transform, Obj("PathPoint2", 80, 0, -40).transform, Obj("PathPoint3", 80, 0, -60).transform, Obj("PathPoint4", 60, 0, -60).transform };
        Obj("Windmill", -20, 10, -20).AddComponent<RotateW>();
        // A trigger checkpoint at z = -20 with TargetOnTrigger on the same object.
        Box(Obj("Checkpoint", 0, 0, -20), 4, 4, 4, true).AddComponent<TargetOnTrigger>();

        // Controlls reuses objects made above: the first three cameras, Targets as the parent
        // object, and the hurdle array. DashBoard is looked up by name, so this must run after the
        // dialog loop has created it.
        Controlls controlls = Obj("Controlls").AddComponent<Controlls>();
        controlls.cameraArray = new[] { cameras[0], cameras[1], cameras[2] };
        controlls.dashBoard = GameObject.Find("DashBoard");
        controlls.parentObject = targets;
        controlls.hurdlesArray = hurdles;
        controlls.frontcam = cameras[1];
        controlls.sidecam = cameras[2];
        controlls.wheelerCamera = cameras[3];
        controlls.animCamera = cameras[4];
    }
}
