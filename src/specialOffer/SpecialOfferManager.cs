using System;
using System.Collections.Generic;
using Assets.Main.src.app.model;
using UnityEngine;

namespace Assets.Main.src.app.specialOffer
{
    /// <summary>
    /// Makes the special offers one at a time, in the order of its list, and keeps the running offer,
    /// its button variant, its end and the making counts in the saved game state.
    /// </summary>
    public class SpecialOfferManager : MonoBehaviour
    {
        public static SpecialOfferManager Instance;

        private const string Claim = "variantButtonClaim";
        private const string Buy = "variantButtonBuy";
        private const float Hour = 3600f;

        private readonly List<OfferDefinition> _offers = new List<OfferDefinition>
        {
            new OfferDefinition(OfferDefinition._FIRST_TIME_DEAL, "FirstTimeDealPopup", new[] { Claim, Buy }, 24 * Hour, 1, 60000, 5, "offer_first_time_deal", "offer_first_time_deal_old", 1),
            new OfferDefinition(OfferDefinition._OFFER_FREE_1, "Offer1FreePopup", new[] { Claim }, 2 * Hour, 1, 5000, 1, null, "offer_free_1_old", 2),
            new OfferDefinition(OfferDefinition._OFFER_1, "Offer1Popup", new[] { Claim, Buy }, 12 * Hour, 2, 100000, 10, "offer_1", "offer_1_old", 3),
            new OfferDefinition(OfferDefinition._OFFER_2, "Offer2Popup", new[] { Claim, Buy }, 12 * Hour, 2, 250000, 20, "offer_2", "offer_2_old", 5),
            new OfferDefinition(OfferDefinition._OFFER_FREE_2, "Offer2FreePopup", new[] { Claim }, 2 * Hour, 1, 10000, 2, null, "offer_free_2_old", 7),
            new OfferDefinition(OfferDefinition._OFFER_3, "Offer3Popup", new[] { Claim, Buy }, 12 * Hour, 2, 500000, 30, "offer_3", "offer_3_old", 8),
            new OfferDefinition(OfferDefinition._OFFER_4, "Offer4Popup", new[] { Claim, Buy }, 12 * Hour, 2, 1000000, 50, "offer_4", "offer_4_old", 10),
            new OfferDefinition(OfferDefinition._OFFER_5_MEGA_SALE, "Offer5MegaSalePopup", new[] { Claim, Buy }, 24 * Hour, 1, 3000000, 100, "offer_5_mega_sale", "offer_5_mega_sale_old", 12),
            new OfferDefinition(OfferDefinition._OFFER_6_REMOVE_ADS, "Offer6RemoveAdsPopup", new[] { Buy }, 24 * Hour, 1, 50000, 0, "offer_6_remove_ads", "offer_6_remove_ads_old", 13)
        };

        private static GameState State
        {
            get { return GameModel.Instance._GameState; }
        }

        private void Awake()
        {
            Instance = this;
        }

        public OfferDefinition GetOfferDefinitionByOfferId(string offerId)
        {
            return _offers.Find(o => o._OfferId == offerId);
        }

        public string GetOfferCurrentVariant()
        {
            return State.OfferVariant;
        }

        public string GetOfferCurrentId()
        {
            return State.OfferId;
        }

        /// <summary>
        /// True from the making of the offer until its popup is first closed.
        /// </summary>
        public bool IsOfferCreatedFirstTime()
        {
            return State.OfferCreatedFirstTime;
        }

        public void IsOfferCreatedFirstTimeCancel()
        {
            State.OfferCreatedFirstTime = false;
            GameModel.Instance.Save();
        }

        /// <summary>
        /// Seconds left of the running offer, 0 once it has ended.
        /// </summary>
        public double GetTime()
        {
            return Math.Max(0, (State.OfferEndTime - DateTime.UtcNow).TotalSeconds);
        }

        /// <summary>
        /// True until the offer's time is up or it was bought.
        /// </summary>
        public bool IsRunning()
        {
            return State.OfferId != null && DateTime.UtcNow < State.OfferEndTime;
        }

        public void GetOfferInfo(out string offerId, out OfferDefinition offerDefinition, out string counter, out double totalSeconds)
        {
            offerId = State.OfferId;
            offerDefinition = GetOfferDefinitionByOfferId(offerId);
            totalSeconds = GetTime();
            counter = new DateTime(TimeSpan.FromSeconds(totalSeconds).Ticks).ToString("HH:mm:ss");
        }

        /// <summary>
        /// Shows the running offer's popup; with none running, makes the next offer first. The n-th
        /// making takes the first offer of the list that may be made from the n-th making on and was
        /// made fewer times than it may be. False when no popup was shown.
        /// </summary>
        public bool TryToShowOfferAndWindow()
        {
            if (!IsRunning())
            {
                int making = State.OfferMakings + 1;
                OfferDefinition next = _offers.Find(o => o._CountOfGenerateTime <= making && TimesMade(o) < o._GenerateTimes);
                if (next == null)
                {
                    return false;
                }

                State.OfferMakings = making;
                State.OfferTimesMade[next._OfferId] = TimesMade(next) + 1;
                State.OfferId = next._OfferId;
                State.OfferVariant = next._ButtonVariants[UnityEngine.Random.Range(0, next._ButtonVariants.Length)];
                State.OfferEndTime = DateTime.UtcNow.AddSeconds(next._TimeDuration);
                State.OfferCreatedFirstTime = true;
                GameModel.Instance.Save();
            }

            ScreenHolder.Instance.ShowScreen(GetOfferDefinitionByOfferId(State.OfferId)._OfferScreenPopUp);
            return true;
        }

        private static int TimesMade(OfferDefinition offer)
        {
            int times;
            State.OfferTimesMade.TryGetValue(offer._OfferId, out times);
            return times;
        }
    }
}
