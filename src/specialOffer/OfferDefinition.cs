/*
 * Holds one special offer's settings as plain public fields, set by a single constructor, plus
 * string-constant ids for each known offer. The popup classes pass these constants to the manager
 * to fetch a definition, then read its purchase ids and offer id.
 */
using Assets.Main.src.app.model;

namespace Assets.Main.src.app.specialOffer
{
    public class OfferDefinition
    {
        /// <summary>
        /// Each constant's value equals its name without the leading underscore, and each popup
        /// subclass passes one to SetSettings.
        /// </summary>
        public const string _FIRST_TIME_DEAL = "FIRST_TIME_DEAL";

        public const string _OFFER_1 = "OFFER_1";
        public const string _OFFER_2 = "OFFER_2";
        public const string _OFFER_3 = "OFFER_3";
        public const string _OFFER_4 = "OFFER_4";
        public const string _OFFER_5_MEGA_SALE = "OFFER_5_MEGA_SALE";
        public const string _OFFER_6_REMOVE_ADS = "OFFER_6_REMOVE_ADS";
        public const string _OFFER_FREE_1 = "OFFER_FREE_1";
        public const string _OFFER_FREE_2 = "OFFER_FREE_2";

        /// <summary>
        /// Id nakupu v market
        /// </summary>
        public string _PurchaseId;

        /// <summary>
        /// Id nakupu v market - stara cena
        /// </summary>
        public string _PurchaseIdOldPrice;

        /// <summary>
        /// spiny zdarma
        /// </summary>
        public int _Spins;

        /// <summary>
        /// penize
        /// </summary>
        public int _Coins;

        /// <summary>
        /// pocet generovani
        /// </summary>
        public int _GenerateTimes;

        /// <summary>
        /// cas nabizeni
        /// </summary>
        public float _TimeDuration;

        /// <summary>
        /// kolikaty krat se ma offer generovat
        /// </summary>
        public int _CountOfGenerateTime;

        /// <summary>
        /// The popup passes this to PaymentsScript.BuyItem when _PurchaseId is null.
        /// </summary>
        public string _OfferId;
        public string _OfferScreenPopUp;
        public string[] _ButtonVariants;

        /// <summary>
        /// Copies each argument into its field unchanged. The parameter order (coins before spins,
        /// purchase ids before countOfGenerateTime) differs from the field declaration order, so
        /// positional calls must follow the parameters.
        /// </summary>
        public OfferDefinition(string offerId, string offerScreenPopUp, string[] buttonVariants, float timeDuration, int generateTimes, int coins, int spins, string purchaseId, string purchaseIdOldPrice, int countOfGenerateTime)
        {
            this._OfferId = offerId;
            this._OfferScreenPopUp = offerScreenPopUp;
            this._ButtonVariants = buttonVariants;
            this._TimeDuration = timeDuration;
            this._GenerateTimes = generateTimes;
            this._Coins = coins;
            this._Spins = spins;
            this._PurchaseId = purchaseId;
            this._PurchaseIdOldPrice = purchaseIdOldPrice;
            this._CountOfGenerateTime = countOfGenerateTime;
        }
    }
}
