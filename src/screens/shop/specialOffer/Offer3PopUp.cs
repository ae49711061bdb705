/*
 * Shows OFFER_3 by overriding SetSettings to load that definition, ignoring the passed id.
 */
using Assets.Main.src.app.specialOffer;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.shop.specialOffer
{
    class Offer3PopUp : ASpecialOfferPopupView
	{
		protected override void SetSettings(string offerId)
		{
            base.SetSettings(OfferDefinition._OFFER_3);
		}
    }
}
