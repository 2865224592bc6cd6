using UnityEngine;

/// <summary>
/// State shared by the scenes. It is a plain object, so it lives on across scene loads.
/// </summary>
public class GameManager {

	#region Instance
    private static GameManager instance;

    private GameManager() {
    }

    public static GameManager Instance {
        get {
            if (instance == null) {
                instance = new GameManager();
            }

            return instance;
        }
    }
	#endregion

    public bool FuelEmpty, pauseG, winG, overG, activeLevels, countingStatus, pauseStatus, gameoverStatus;
    public bool startTimer, isDryPortReached, helpEnable, isGameWin, isGameActive, nextlevel, left, right;
    public int selectedMode, selectedRoller, currentLevel, currentCamera, controlls, numBoxes, sulphateCounter, timerTime;
    public float life, vanMove, beforelife, beforevan;

    /// <summary>
    /// Zooms obj out to zoomOut at once, then in to zoomIn over time seconds, and leaves it at endScale.
    /// </summary>
    public void ZoomInOutModifier(GameObject obj, float zoomOut, float zoomIn, float time, float endScale)
    {
        obj.transform.localScale = new Vector3(zoomOut, zoomOut, zoomOut);
        iTween.ScaleTo(obj, iTween.Hash("scale", new Vector3(zoomIn, zoomIn, zoomIn), "time", time));
        iTween.ScaleTo(obj, iTween.Hash("scale", new Vector3(endScale, endScale, endScale), "time", 0.0f, "delay", time));
    }
}
