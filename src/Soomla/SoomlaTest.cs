using UnityEngine;
using Soomla.Store;

namespace Soomla
{
    /// <summary>
    /// Store asset set containing a single good built from the first purchase ID. There are no
    /// currencies or categories.
    /// </summary>
    public class SoomlaTest : IStoreAssets
    {
		// NOTE: Create the products in the Market first - and publish your application!
		public static VirtualGood[] goods = null;
	
		
		public SoomlaTest(string[] purchases) 
		{
            // The array is sized to the number of IDs, but only index 0 is filled. Any extra
            // entries stay null.
            goods = new VirtualGood[purchases.Length];
            // IDs containing "remove_ads" become a lifetime good, bought once and kept. Any other
            // ID becomes a single-use good.
            if (purchases[0].Contains("remove_ads"))
            {
                goods[0] = new LifetimeVG( // Lifetime
                                           "No Ads", 								// name
                                           "Test purchase of MANAGED item.", 		// description
                                            purchases[0], 	// item id
                                            new PurchaseWithMarket(purchases[0], 0.99));
            }
            else
            {
                goods[0] = new SingleUseVG(// Single item
                     "No Ads", 								// name
                     "Test purchase of MANAGED item.", 		// description
                     purchases[0], 	// item id
                     new PurchaseWithMarket(purchases[0], 0.99));
            }
            Debug.Log("purchaseID:" + purchases[0]);
            Debug.Log("Constructor Ends ..!");
            Debug.Log("Soomla Test Num of Purchase items in Goods Array- "+goods.Length);
		}
      

        //Unity API calls this function after filling up all the assets above.
        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <returns>The version.</returns>
        public int GetVersion() {
            return 0;
        }
        
		/// <summary>
        /// Gets the currencies.
        /// </summary>
        /// <returns>The currencies.</returns>
        public VirtualCurrency[] GetCurrencies() {
            return new VirtualCurrency[]{};
        }
     
		    /// <summary>
        /// Gets the currency packs.
        /// </summary>
        /// <returns>The currency packs.</returns>
        public VirtualCurrencyPack[] GetCurrencyPacks() {
            return new VirtualCurrencyPack[]{};
        }

		    /// <summary>
        /// Gets the categories.
        /// </summary>
        /// <returns>The categories.</returns>
        public VirtualCategory[] GetCategories() {
            return new VirtualCategory[]{};
        }
 
		/// <summary>
        /// Gets the goods.
        /// </summary>
        /// <returns>The goods.</returns>
		public VirtualGood[] GetGoods() {
            Debug.Log("Get Goods call !");
			return goods;
        }
	}
}
