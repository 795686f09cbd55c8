// Stand-in for the Soomla store (namespace Soomla.Store), the billing SDK that the game sells "no ads" through: not Soomla's code.
// No market is reached, and the market answers unpaid: BuyItem buys nothing, raises no event and leaves the balance at 0. Only a
// test's own call to StoreInventory.ApprovePayment approves the payment asked for; restoring finds nothing to restore.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        PurchasableVirtualItem[] GetGoods();
    }

    public class PurchaseType
    {
    }

    public class MarketItem
    {
        public string ProductId;
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem;

        public PurchaseWithMarket(string productId)
        {
            MarketItem = new MarketItem { ProductId = productId };
        }
    }

    public class PurchasableVirtualItem
    {
        public string ItemId;
        public PurchaseType PurchaseType;

        public PurchasableVirtualItem(string itemId, PurchaseType purchaseType)
        {
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    // A good that is bought once and kept.
    public class LifetimeVG : PurchasableVirtualItem
    {
        public LifetimeVG(string itemId, PurchaseType purchaseType) : base(itemId, purchaseType)
        {
        }

        public string ID
        {
            get { return ItemId; }
        }

        public int GetBalance()
        {
            return StoreInventory.Balance(ItemId);
        }
    }

    public static class SoomlaStore
    {
        public static void Initialize(IStoreAssets storeAssets)
        {
            StoreInfo.Goods = storeAssets.GetGoods().ToList();
        }

        public static void RestoreTransactions()
        {
            StoreEvents.OnRestoreTransactionsFinished?.Invoke(true);
        }
    }

    public static class StoreInfo
    {
        internal static List<PurchasableVirtualItem> Goods = new List<PurchasableVirtualItem>();

        public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
        {
            return Goods.FirstOrDefault(g => g.PurchaseType is PurchaseWithMarket market && market.MarketItem.ProductId == productId);
        }
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<bool> OnRestoreTransactionsFinished;
    }

    public static class StoreInventory
    {
        static Dictionary<string, int> _balances = new Dictionary<string, int>();
        static PurchasableVirtualItem _awaitingPayment;

        public static void BuyItem(string itemId)
        {
            _awaitingPayment = StoreInfo.Goods.First(g => g.ItemId == itemId);
            Console.WriteLine("Soomla market: " + itemId + " not paid for, nothing bought");
        }

        // For tests only: the market takes the payment that BuyItem asked for.
        public static void ApprovePayment()
        {
            PurchasableVirtualItem item = _awaitingPayment;
            _awaitingPayment = null;
            _balances[item.ItemId] = 1;
            StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
            StoreEvents.OnItemPurchased?.Invoke(item, "");
        }

        internal static int Balance(string itemId)
        {
            return _balances.TryGetValue(itemId, out int balance) ? balance : 0;
        }
    }
}
