using UnityEngine;

/// <summary>
/// Shows the dialog ad once, unless ads were removed.
/// </summary>
public class FinalSceneAds : MonoBehaviour {

	void Start () {
		if (!PlayerPrefsX.GetBool("bcts_unlock_remove_ads"))
		{
			GSSdk.Instance.ShowSequence(2);
		}
	}
}
