/*
 * Shows the first free offer by loading the OFFER_FREE_1 definition in SetSettings, ignoring the
 * passed id.
 */
using Assets.Main.src.app.specialOffer;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.shop.specialOffer
{
    class Offer1Free : ASpecialOfferPopupView
	{
        protected override void SetSettings(string offerId)
        {
            base.SetSettings(OfferDefinition._OFFER_FREE_1);
        }
    }
}
