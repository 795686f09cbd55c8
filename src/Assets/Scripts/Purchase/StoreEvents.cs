/*
 * Wraps Soomla store calls: it starts purchases by product ID and restores transactions. When the
 * no-ads item is bought, it removes banner and interstitial ads.
 */
using UnityEngine;
using Soomla.Store;
using System.Collections.Generic;

namespace Soomla.Store {
    public class EventStore{

        /// <summary>
        /// Handlers are attached only when an instance is built, and each new instance adds another
        /// set of subscriptions.
        /// </summary>
        public EventStore() { 
        StoreEvents.OnMarketPurchase += onMarketPurchase;
        StoreEvents.OnItemPurchased += onItemPurchase;
        StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;

        }


        public static void StartPurchase(string productID){
            // Maps the market product ID to its virtual item, then buys it by the item's ID.
            PurchasableVirtualItem pvi = StoreInfo.GetPurchasableItemWithProductId(productID);
            StoreInventory.BuyItem(pvi.ItemId);

        }

        private static string getVirtualItemProductID(PurchasableVirtualItem pvi){
            // An exact type match, so a subclass of PurchaseWithMarket yields null.
            if (pvi.PurchaseType.GetType() == typeof(PurchaseWithMarket)){
                return (pvi.PurchaseType as PurchaseWithMarket).MarketItem.ProductId;

            }

            return null;
        }

        public static void Restore(){
            SoomlaStore.RestoreTransactions();

        }

        public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string,string> extra ){
            
        }
        public void onItemPurchase(PurchasableVirtualItem pvi, string payload){
            string item = getVirtualItemProductID(pvi);
            if (item == Store.NO_ADS_LTVG.ItemId){
                MMADVT.Instance.destroyBanner();
                MMADVT.Instance.destroyInterStitial();
            }
        }

        public void onRestoreTransactionsFinished(bool success){

        }
    }
}
