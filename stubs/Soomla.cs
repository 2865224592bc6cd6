// Stand-in for Soomla's store (Soomla.Store), the in-app billing: it keeps the goods it is given
// and answers every purchase unpaid. Only a test's own call of a StoreEvents delegate can raise
// a paid purchase.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    public class PurchaseType { }

    public class PurchaseWithMarket : PurchaseType
    {
        /// <summary>
        /// The product ID and price are dropped, whereas Soomla's class keeps them as its market
        /// item.
        /// </summary>
        public PurchaseWithMarket(string productId, double price) { }
    }

    public class PurchasableVirtualItem
    {
        public string ItemId;
        /// <summary>
        /// Only the item ID is kept; the name, description and purchase type are discarded.
        /// </summary>
        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) { ItemId = itemId; }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCurrency { }
    public class VirtualCurrencyPack { }
    public class VirtualCategory { }

    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
        VirtualGood[] GetGoods();
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<string> OnUnexpectedErrorInStore;
    }

    public static class SoomlaStore
    {
        internal static Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();

        /// <summary>
        /// Only goods are registered. Currencies, packs and categories are not read, and no billing
        /// service is started.
        /// </summary>
        public static void Initialize(IStoreAssets assets)
        {
            foreach (VirtualGood good in assets.GetGoods())
            {
                if (good != null) goods[good.ItemId] = good;
            }
        }
    }

    public static class StoreInventory
    {
        // The purchase starts, and the market answers that it was not paid.
        public static void BuyItem(string itemId)
        {
            VirtualGood good;
            if (!SoomlaStore.goods.TryGetValue(itemId, out good))
            {
                if (StoreEvents.OnUnexpectedErrorInStore != null) StoreEvents.OnUnexpectedErrorInStore(": no item " + itemId);
                return;
            }
            if (StoreEvents.OnMarketPurchaseStarted != null) StoreEvents.OnMarketPurchaseStarted(good);
            if (StoreEvents.OnUnexpectedErrorInStore != null) StoreEvents.OnUnexpectedErrorInStore(": purchase of " + itemId + " not paid");
        }
    }
}
