/*
 * Shows the mega-sale offer by making SetSettings load OFFER_5_MEGA_SALE, ignoring the passed id.
 */
using Assets.Main.src.app.specialOffer;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.shop.specialOffer
{
    class Offer5MegaSalePopUp : ASpecialOfferPopupView
    {
        protected override void SetSettings(string offerId)
		{
            base.SetSettings(OfferDefinition._OFFER_5_MEGA_SALE);
		}
    }
}
