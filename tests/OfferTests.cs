/*
 * Drives the special offer manager and its popups through the shared GameTest helpers. The tests
 * cover the order in which offers are made, popup prices and countdown, purchase and claim
 * analytics with their rewards, and closing. RunOffer writes an offer straight into State so a
 * popup can be shown without the manager choosing it. Soft currency and lucky spins in State show
 * what a purchase paid out.
 */
using System;
using System.Collections.Generic;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.shop;
using Assets.Main.src.app.specialOffer;
using Soomla.Store;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class OfferTests : GameTest
    {
        /// <summary>
        /// The two variant values the tests use; each selects which buy button the popup shows.
        /// </summary>
        private const string Claim = "variantButtonClaim";
        private const string Buy = "variantButtonBuy";

        private static void RunOffer(string offerId, string variant, bool firstTime)
        {
            State.OfferId = offerId;
            State.OfferVariant = variant;
            // 3725 seconds is 1 h 2 min 5 s, so the timer text starts with 01:02:0 until a few
            // seconds pass.
            State.OfferEndTime = DateTime.UtcNow.AddSeconds(3725);
            State.OfferCreatedFirstTime = firstTime;
        }

        [Fact]
        public void OffersAreMadeOneAtATimeInListOrder()
        {
            SpecialOfferManager manager = SpecialOfferManager.Instance;
            // The first offer is FIRST_TIME_DEAL, flagged as created first time and running for 24
            // hours; the range allows up to 5 seconds to pass before GetTime is read.
            Assert.True(manager.TryToShowOfferAndWindow());
            Assert.Equal("StartScreen > FirstTimeDealPopup", Screens);
            Assert.True(manager.IsOfferCreatedFirstTime());
            Assert.InRange(manager.GetTime(), 24 * 3600 - 5, 24 * 3600);

            // After Restart the offer is still running, and showing it again doesn't count as a
            // new making, so OfferMakings stays 1.
            Restart();
            Assert.True(SpecialOfferManager.Instance.IsRunning());
            Assert.True(SpecialOfferManager.Instance.TryToShowOfferAndWindow());
            Assert.Equal("StartScreen > FirstTimeDealPopup", Screens);
            Assert.Equal(1, State.OfferMakings);

            // The loop closes the popup and expires the current offer by setting its end time to
            // now, so each call makes the next one; it stops when the manager makes nothing,
            // giving this fixed sequence of thirteen offers.
            var made = new List<string> { SpecialOfferManager.Instance.GetOfferCurrentId() };
            while (true)
            {
                ScreenHolder.Instance.CloseLastPopup();
                State.OfferEndTime = DateTime.UtcNow;
                if (!SpecialOfferManager.Instance.TryToShowOfferAndWindow())
                {
                    break;
                }
                made.Add(SpecialOfferManager.Instance.GetOfferCurrentId());
            }
            Assert.Equal(new[] { "FIRST_TIME_DEAL", "OFFER_FREE_1", "OFFER_1", "OFFER_1", "OFFER_2", "OFFER_2", "OFFER_FREE_2", "OFFER_3", "OFFER_3", "OFFER_4", "OFFER_4", "OFFER_5_MEGA_SALE", "OFFER_6_REMOVE_ADS" }, made);
            Assert.Equal("StartScreen", Screens);

            // With six makings and counts set for the first three IDs, the next offer made is
            // OFFER_1 again.
            State.OfferMakings = 6;
            State.OfferTimesMade = new Dictionary<string, int> { { "FIRST_TIME_DEAL", 1 }, { "OFFER_FREE_1", 1 }, { "OFFER_1", 1 } };
            Assert.True(SpecialOfferManager.Instance.TryToShowOfferAndWindow());
            Assert.Equal("OFFER_1", SpecialOfferManager.Instance.GetOfferCurrentId());
        }

        [Fact]
        public void OfferPopupShowsItsVariantPricesAndTimeLeft()
        {
            // The Buy variant shows only the buy button; after the end time is set to now, one
            // frame turns the timer into "Last chance".
            RunOffer(OfferDefinition._OFFER_2, Buy, false);
            Show("Offer2Popup");
            Assert.True(Object("Offer2Popup/BuyButtonVariantBuy").activeSelf);
            Assert.False(Object("Offer2Popup/BuyButtonVariantClaim").activeSelf);
            Assert.Equal("4.99", Text("Offer2Popup/CurrentPriceText"));
            Assert.Equal("9.99", Text("Offer2Popup/OldPriceText"));
            Assert.StartsWith("01:02:0", Text("Offer2Popup/TimerText"));
            State.OfferEndTime = DateTime.UtcNow;
            Engine.Frame();
            Assert.Equal("Last chance", Text("Offer2Popup/TimerText"));

            // OFFER_6_REMOVE_ADS shows the buy button even though its variant is Claim.
            RunOffer(OfferDefinition._OFFER_6_REMOVE_ADS, Claim, false);
            Show("Offer6RemoveAdsPopup");
            Assert.True(Object("Offer6RemoveAdsPopup/BuyButtonVariantBuy").activeSelf);

            // The free offer's old price comes from the offer_free_1_old market pack, and its
            // current price keeps that string's currency with a zero amount: "4,99 €" gives "0 €"
            // and "$0.99" gives "$ 0"; with OldPriceText null the current price stays "$ 0".
            var oldPrice = (PurchaseWithMarket)PaymentsScript.Instance.GetVirtualCurrencyPackByProductId("offer_free_1_old").PurchaseType;
            oldPrice.MarketItem.MarketPriceAndCurrency = "4,99 €";
            RunOffer(OfferDefinition._OFFER_FREE_1, Claim, false);
            Show("Offer1FreePopup");
            Assert.True(Object("Offer1FreePopup/BuyButtonVariantClaim").activeSelf);
            Assert.Equal("4,99 €", Text("Offer1FreePopup/OldPriceText"));
            Assert.Equal("0 €", Text("Offer1FreePopup/CurrentPriceText"));
            oldPrice.MarketItem.MarketPriceAndCurrency = "$0.99";
            Show("Offer1FreePopup");
            Assert.Equal("$ 0", Text("Offer1FreePopup/CurrentPriceText"));
            Object("Offer1FreePopup").GetComponent<ASpecialOfferPopupView>().OldPriceText = null;
            oldPrice.MarketItem.MarketPriceAndCurrency = "4,99 €";
            Show("Offer1FreePopup");
            Assert.Equal("$ 0", Text("Offer1FreePopup/CurrentPriceText"));
        }

        [Fact]
        public void BuyingLogsTheOfferAndPaysThroughTheMarketOrClaimsAFreeOne()
        {
            SpecialOfferManager.Instance.TryToShowOfferAndWindow();
            string variant = State.OfferVariant;
            Log();
            Click("FirstTimeDealPopup/" + (variant == Buy ? "BuyButtonVariantBuy" : "BuyButtonVariantClaim"));
            var log = Log();
            // The logged remaining seconds begin 8639 because the deal lasts 86,400 seconds; the
            // market reports the purchase not paid, so no currency is added, the popup stays and
            // the offer keeps running.
            Assert.Contains(log, l => l.StartsWith("Analytics: OFFER | FIRST_TIME_DEAL-" + variant + " | firstImpresion-ok | 8639"));
            Assert.Contains("Market: purchase offer_first_time_deal not paid", log);
            Assert.Equal(0, State.SoftCurrency);
            Assert.Equal("StartScreen > FirstTimeDealPopup", Screens);
            Assert.True(SpecialOfferManager.Instance.IsRunning());
            ScreenHolder.Instance.CloseLastPopup();

            RunOffer(OfferDefinition._OFFER_FREE_1, Claim, false);
            Show("Offer1FreePopup");
            Click("Offer1FreePopup/BuyButtonVariantClaim");
            // Claiming the free offer pays 5000 soft currency and one lucky spin with no market
            // payment, opens PurchaseRewardPopup and ends the offer; 372 starts its remaining
            // seconds, 3725 less the few elapsed.
            Assert.Contains(Log(), l => l.StartsWith("Analytics: OFFER | OFFER_FREE_1-variantButtonClaim | ok | 372"));
            Assert.Equal(5000, State.SoftCurrency);
            Assert.Equal(1, State.LuckySpins);
            Assert.Equal("StartScreen > PurchaseRewardPopup", Screens);
            Assert.False(SpecialOfferManager.Instance.IsRunning());
        }

        [Fact]
        public void ClosingAnOfferTellsItsFirstShowingApart()
        {
            SpecialOfferManager.Instance.TryToShowOfferAndWindow();
            Log();
            Click("FirstTimeDealPopup/CloseButton");
            Assert.Equal("StartScreen", Screens);
            // Closing the first showing logs firstImpresion-cancel, spawns the activation particle
            // under EffectHelper and clears the first-time flag.
            Assert.Contains(Log(), l => l.StartsWith("Analytics: OFFER | FIRST_TIME_DEAL-" + State.OfferVariant + " | firstImpresion-cancel |"));
            Assert.NotNull(GameObject.Find("EffectHelper/ParticleSpecialOfferActivated(Clone)"));
            Assert.False(SpecialOfferManager.Instance.IsOfferCreatedFirstTime());

            SpecialOfferManager.Instance.TryToShowOfferAndWindow();
            Click("FirstTimeDealPopup/CloseButton");
            var log = Log();
            // A second close logs a plain cancel and a cross-promo refresh, and no further
            // particle system is added under EffectHelper.
            Assert.Contains(log, l => l.StartsWith("Analytics: OFFER | FIRST_TIME_DEAL-" + State.OfferVariant + " | cancel |"));
            Assert.Contains("CrossPromo: refresh", log);
            Assert.Single(GameObject.Find("EffectHelper").GetComponentsInChildren<ParticleSystem>());
        }

        [Fact]
        public void Offer1AcceptBuysWithAPaidMarketAndRejectCloses()
        {
            // The market is set to report purchases as paid for this test.
            SoomlaStore.AnswerPaidForTests(true);
            RunOffer(OfferDefinition._OFFER_1, Buy, false);
            Show("Offer1Popup");
            Click("Offer1Popup/Accept");
            // Accept pays through the market and adds 100,000 soft currency and 10 lucky spins.
            Assert.Contains("Market: purchase offer_1 paid", Log());
            Assert.Equal(100000, State.SoftCurrency);
            Assert.Equal(10, State.LuckySpins);
            Assert.Equal("StartScreen > PurchaseRewardPopup", Screens);
            Assert.False(SpecialOfferManager.Instance.IsRunning());
            ScreenHolder.Instance.CloseLastPopup();

            Show("Offer1Popup");
            // The ended offer shows "Last chance", and Reject just closes it and logs a cancel.
            Assert.Equal("Last chance", Text("Offer1Popup/TimerText"));
            Click("Offer1Popup/Reject");
            Assert.Equal("StartScreen", Screens);
            Assert.Contains(Log(), l => l.StartsWith("Analytics: OFFER | OFFER_1-variantButtonBuy | cancel |"));
        }
    }
}
