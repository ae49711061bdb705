/*
 * Shows the OFFER_1 offer and adds Accept and Reject buttons that reuse the base buy and close
 * handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.model;
using Soomla.Store;
using DG.Tweening;
using Assets.Main.src.app.components;
using Assets.Main.src.app.specialOffer;
using Assets.Main.src.app.components.crossPromo;
using Assets.External_Assets.Utils;

namespace Assets.Main.src.app.screens.shop.specialOffer
{
    public class Offer1PopUp : ASpecialOfferPopupView
    {
        public Button Accept;
        public Button Reject;


        protected override void Awake()
        {
            // Both buttons must be assigned. They are wired before base.Awake, which adds the base
            // CloseButton and buy-variant listeners.
            Accept.onClick.AddListener(() => this.BuyButtonClick());
            Reject.onClick.AddListener(() => this.OnCloseButtonClick());

            base.Awake();
        }

        protected override void SetSettings(string offerId)
        {
            base.SetSettings(OfferDefinition._OFFER_1);
        }
    }
}
