namespace Soomla.Store {
    // The game's goods for the store: "no ads", bought once with the market; its item ID is its product ID.
    public class Store : IStoreAssets {

        public static double CostGoodNoADS = 0.99;
        public static LifetimeVG NO_ADS_LTVG = new LifetimeVG("no_ads", new PurchaseWithMarket("no_ads"));

        public PurchasableVirtualItem[] GetGoods() {
            return new PurchasableVirtualItem[] { NO_ADS_LTVG };
        }
    }
}
