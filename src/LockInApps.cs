/*
 * On the first launch only, writes default preferences: ads not removed, rating counter at 0 and
 * track counter at 1, so only track 1 starts unlocked.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {
#region Life Cycle
    // Use this for initialization
	void Start () {
        if (!PlayerPrefsX.GetBool("isFirstTime", false))
        {
            PlayerPrefsX.SetBool("isFirstTime", true);
            PlayerPrefsX.SetBool("bcts_unlock_remove_ads", false);
            PlayerPrefs.SetInt("rating_dialog", 0);
            PlayerPrefs.SetInt("trackcounter",1);
           
        }
    }
    #endregion
}
