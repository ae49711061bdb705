using System;
using System.Collections.Generic;
using Assets.Main.src.app.specialOffer;
using Soomla.Store;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// The soft currency kept in the saved game state, the store catalogue and its purchases.
    /// </summary>
    public class PaymentsScript : MonoBehaviour
    {
        public static PaymentsScript Instance;

        /// <summary>
        /// Dispatcher name of coins credited by the flying-coin effect.
        /// </summary>
        public const string COINS_FLY = "COINS_FLY";

        /// <summary>
        /// Currency, new balance, amount added (negative when spent) and who changed it.
        /// </summary>
        public readonly Signal<VirtualCurrency, int, int, string> SignalCurrencyBallanceChanged = new Signal<VirtualCurrency, int, int, string>();

        private readonly VirtualCurrency _softCurrency = new VirtualCurrency("soft_currency");

        /// <summary>
        /// A pack for every product id of the piggy bank and of the special offers' prices.
        /// </summary>
        private readonly List<VirtualCurrencyPack> _packs = new List<VirtualCurrencyPack>
        {
            Pack("piggy_bank_break", 0, 2.99),
            Pack("offer_first_time_deal", 60000, 0.99),
            Pack("offer_first_time_deal_old", 60000, 4.99),
            Pack("offer_free_1_old", 5000, 0.99),
            Pack("offer_1", 100000, 1.99),
            Pack("offer_1_old", 100000, 4.99),
            Pack("offer_2", 250000, 4.99),
            Pack("offer_2_old", 250000, 9.99),
            Pack("offer_free_2_old", 10000, 1.99),
            Pack("offer_3", 500000, 9.99),
            Pack("offer_3_old", 500000, 19.99),
            Pack("offer_4", 1000000, 19.99),
            Pack("offer_4_old", 1000000, 39.99),
            Pack("offer_5_mega_sale", 3000000, 49.99),
            Pack("offer_5_mega_sale_old", 3000000, 99.99),
            Pack("offer_6_remove_ads", 50000, 2.99),
            Pack("offer_6_remove_ads_old", 50000, 5.99)
        };

        private static VirtualCurrencyPack Pack(string productId, int coins, double price)
        {
            return new VirtualCurrencyPack(coins, new PurchaseWithMarket(productId, price));
        }

        private void Awake()
        {
            Instance = this;
        }

        public void AddSoftCurrency(int amount, string dispatcher)
        {
            GameState state = GameModel.Instance._GameState;
            state.SoftCurrency += amount;
            GameModel.Instance.Save();

            SignalCurrencyBallanceChanged.Dispatch(_softCurrency, state.SoftCurrency, amount, dispatcher);
        }

        public VirtualCurrencyPack GetVirtualCurrencyPackByProductId(string productId)
        {
            return _packs.Find(p => ((PurchaseWithMarket)p.PurchaseType).MarketItem.ProductId == productId);
        }

        /// <summary>
        /// With isOffer, claims the offer of that offer id, which is free. Otherwise buys the product
        /// through the market; a paid purchase credits its pack, and ends the running offer when it is
        /// that offer's price.
        /// </summary>
        public void BuyItem(string itemId, bool isOffer)
        {
            if (isOffer)
            {
                OfferDefinition offer = SpecialOfferManager.Instance.GetOfferDefinitionByOfferId(itemId);
                EndOffer(offer._Coins, offer._Spins, itemId);
                return;
            }

            if (!SoomlaStore.BuyMarketItem(itemId, null))
            {
                return;
            }

            VirtualCurrencyPack pack = GetVirtualCurrencyPackByProductId(itemId);
            OfferDefinition running = SpecialOfferManager.Instance.GetOfferDefinitionByOfferId(SpecialOfferManager.Instance.GetOfferCurrentId());
            if (running != null && running._PurchaseId == itemId)
            {
                EndOffer(pack.CurrencyAmount, running._Spins, itemId);
            }
            else
            {
                AddSoftCurrency(pack.CurrencyAmount, itemId);
            }
        }

        /// <summary>
        /// Credits the offer, stops it running, closes its popup and shows the reward.
        /// </summary>
        private void EndOffer(int coins, int spins, string dispatcher)
        {
            GameModel.Instance._GameState.LuckySpins += spins;
            GameModel.Instance._GameState.OfferEndTime = DateTime.UtcNow;
            AddSoftCurrency(coins, dispatcher);

            ScreenHolder.Instance.CloseLastPopup();
            ScreenHolder.Instance.ShowScreen("PurchaseRewardPopup", coins, spins);
        }
    }
}
