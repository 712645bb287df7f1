// Stand-in for the Soomla Store (in-app billing). Billing is not rebuilt: the market answers
// unpaid, so BuyItem never completes a purchase of an item sold for money and balances stay as
// they are. A purchase can only be announced by raising StoreEvents.OnItemPurchased by hand.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        VirtualCurrency[] GetCurrencies();
        VirtualCurrencyPack[] GetCurrencyPacks();
    }

    public abstract class PurchaseType { }

    public class PurchaseWithMarket : PurchaseType
    {
        public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
        public string ProductId { get; private set; }
        public double Price { get; private set; }
    }

    public class VirtualItem
    {
        public VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string ItemId { get; private set; }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class PurchasableVirtualItem : VirtualItem
    {
        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }
        public PurchaseType PurchaseType { get; private set; }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
            CurrencyAmount = currencyAmount;
            CurrencyItemId = currencyItemId;
        }
        public int CurrencyAmount { get; private set; }
        public string CurrencyItemId { get; private set; }
    }

    public class VirtualItemNotFoundException : Exception
    {
        public VirtualItemNotFoundException(string itemId) : base("Virtual item was not found when searching with itemId=" + itemId) { }
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };

        static StoreEvents() { Host.Resetting += () => OnItemPurchased = delegate { }; }
    }

    public static class SoomlaStore
    {
        internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
        internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        static SoomlaStore() { Host.Resetting += () => { items.Clear(); balances.Clear(); }; }

        public static void Initialize(IStoreAssets storeAssets)
        {
            items.Clear();
            foreach (VirtualItem i in storeAssets.GetCurrencies().Cast<VirtualItem>().Concat(storeAssets.GetCurrencyPacks())) items[i.ItemId] = i;
        }
    }

    public static class StoreInventory
    {
        // Items sold for money go to the market, which answers unpaid.
        public static void BuyItem(string itemId)
        {
            VirtualItem item;
            // No event is raised, not even the purchase-started or cancelled ones that Soomla
            // sends through StoreEvents.
            if (!SoomlaStore.items.TryGetValue(itemId, out item) || !(item is PurchasableVirtualItem)) throw new VirtualItemNotFoundException(itemId);
        }

        public static int GetItemBalance(string itemId)
        {
            if (!SoomlaStore.items.ContainsKey(itemId)) throw new VirtualItemNotFoundException(itemId);
            int b;
            return SoomlaStore.balances.TryGetValue(itemId, out b) ? b : 0;
        }
    }
}
