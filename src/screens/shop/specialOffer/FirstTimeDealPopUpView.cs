/*
 * Shows the first-time deal by making SetSettings always load FIRST_TIME_DEAL, whatever id is
 * passed.
 */
using Assets.Main.src.app.specialOffer;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.shop.specialOffer
{
    class FirstTimeDealPopUpView : ASpecialOfferPopupView
	{
		protected override void SetSettings(string offerId)
		{
            base.SetSettings(OfferDefinition._FIRST_TIME_DEAL);
		}
    }
}
