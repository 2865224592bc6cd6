using UnityEngine;

/// <summary>
/// Shows the ad that pays for the free fuel, unless ads were removed.
/// </summary>
public class FreeAds : MonoBehaviour {

	void Start () {
		if (!PlayerPrefsX.GetBool("bcts_unlock_remove_ads"))
		{
			GSSdk.Instance.ShowSequence(3);
		}
	}
}
