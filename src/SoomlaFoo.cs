/*
 * Sets up the store at start from the purchase ids set in the Inspector, then listens to store
 * events. Each handler logs its event and appends it to storeEventLog. A completed market purchase
 * of the first id is the only event that changes game state: it turns on the ad-free flag and
 * hides the banner. MainMenuScript and SelectionScript read that same flag before showing ads.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

public class SoomlaFoo : MonoBehaviour {
	/// <summary>
	/// Initializes soomla store with Store Assets and adds event handler for economy events
	/// </summary>

	public string[] purchaseIDs;
    string storeEventLog = "<nothing>";
	
    // Use this for initialization
	void Start () 
	{
        Debug.Log("Initialize Soomla Foo Purchase Items No-" + purchaseIDs.Length);
		// SoomlaTest reads element 0 of purchaseIDs, so at least one id must be set.
		SoomlaStore.Initialize(new SoomlaTest(purchaseIDs));
		StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
	    StoreEvents.OnMarketPurchase += OnMarketPurchase;
	    StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
	    StoreEvents.OnItemPurchased += OnItemPurchased;
	    StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;
	}
	
    /// <summary>
    /// Handler functions for Economy Events. Appends event information to a debug string.
    /// </summary>
    public void OnMarketPurchaseStarted (PurchasableVirtualItem pvi) {
        Debug.Log("OnMarketPurchaseStarted: " + pvi.ItemId);
        storeEventLog += "OnMarketPurchaseStarted: " + pvi.ItemId;
    }
    
    public void OnItemPurchaseStarted (PurchasableVirtualItem pvi) {
     	Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
        storeEventLog += "OnItemPurchaseStarted: " + pvi.ItemId;
    }

    public void OnMarketPurchase (PurchasableVirtualItem pvi, string item, Dictionary<string, string> parameters) {
    	Debug.Log("OnMarketPurchase: " + pvi.ItemId);

    	// Only the first configured id unlocks ad removal.
    	if(pvi.ItemId == purchaseIDs[0]) 
		{
			remove_ads();
			Debug.Log("Test Purchased Successfully !");
		}

        storeEventLog += "OnMarketPurchase: " + pvi.ItemId;
    }

    public void OnItemPurchased (PurchasableVirtualItem pvi, string item) {
    	Debug.Log ("OnItemPurchased: " + pvi.ItemId);
   	    storeEventLog += "OnItemPurchased: " + pvi.ItemId;
    }

    public void OnStoreControllerInitialized () {
    	Debug.Log ("OnStoreControllerInitialized");
        storeEventLog += "OnStoreControllerInitialized";
    }

    public void OnUnexpectedErrorInStore (string err) {
    	Debug.Log ("OnUnexpectedErrorInStore" + err);
        storeEventLog += "OnUnexpectedErrorInStore" + err;
    }
    public void remove_ads() 
    {

        // Checking the flag first means the banner is hidden and the flag written only once.
        if (!PlayerPrefsX.GetBool("bcts_unlock_remove_ads"))
        {
            GSSdk.Instance.HideBanner();
            PlayerPrefsX.SetBool("bcts_unlock_remove_ads", true);
        }
    }

}
