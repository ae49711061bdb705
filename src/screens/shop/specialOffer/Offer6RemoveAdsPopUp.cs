/*
 * Shows the remove-ads offer by loading OFFER_6_REMOVE_ADS in SetSettings, ignoring the passed id.
 */
using Assets.Main.src.app.specialOffer;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.shop.specialOffer
{
    class Offer6RemoveAdsPopUp : ASpecialOfferPopupView
	{
		protected override void SetSettings(string offerId)
		{
            base.SetSettings(OfferDefinition._OFFER_6_REMOVE_ADS);
		}
    }
}
