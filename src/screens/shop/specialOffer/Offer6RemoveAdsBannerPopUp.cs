/*
 * Loads the OFFER_6_REMOVE_ADS definition in SetSettings, the same offer Offer6RemoveAdsPopUp
 * loads; unlike that class, it is public.
 */
using Assets.Main.src.app.specialOffer;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.shop.specialOffer
{
    public class Offer6RemoveAdsBannerPopUp : ASpecialOfferPopupView
	{
        protected override void SetSettings(string offerId)
        {
            base.SetSettings(OfferDefinition._OFFER_6_REMOVE_ADS);
		}
    }
}
