/*
 * Drives a special-offer popup. A subclass's SetSettings override picks an offer id, Awake loads
 * that offer's definition and wires the close and buy buttons, and Init fills the price labels
 * from the store packs named by the offer's purchase ids. Buying and closing both log an OFFER
 * analytics event built from the manager's current offer id and variant. Buying then hands
 * PaymentsScript either the market purchase id or, when there is none, the offer id. SetSettings
 * must run in Awake before Init, because Init reads the purchase ids it stores.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.model;
using Soomla.Store;
using System.Globalization;
using DG.Tweening;
using Assets.Main.src.app.components;
using Assets.Main.src.app.specialOffer;
using Assets.Main.src.app.components.crossPromo;
using Assets.External_Assets.Utils;

namespace Assets.Main.src.app.screens.shop
{
    public class ASpecialOfferPopupView : ScreenView
    {
        /// <summary>
        /// FadeIn slides this panel in from below.
        /// </summary>
        public GameObject Panel;

        public Button CloseButton;
        public Button BuyButtonVariantClaim;
        public Button BuyButtonVariantBuy;
        public Text TimerText;
        public Text OldPriceText;
        public Text CurrentPriceText;

        /// <summary>
        /// Copied from the offer definition in SetSettings; Init looks up the current-price pack
        /// with it and BuyButtonClick buys with it.
        /// </summary>
        string m_PurchaseId;
        /// <summary>
        /// Product id whose pack supplies the old price; when null, no old price is written.
        /// </summary>
        string m_PurchaseIdOldPrice;

        protected OfferDefinition m_OfferDefinition;

        protected override void Awake()
        {
            // The base version throws on null, so this call only succeeds when a subclass override
            // ignores the argument and passes its own offer id. It runs before base.Awake, so the
            // definition and ids are set first.
            SetSettings(null);

            base.Awake();

            this.CloseButton.onClick.AddListener(()=>this.OnCloseButtonClick());

            // Either buy button may be left unassigned in a popup; both variants share
            // BuyButtonClick.
            if (this.BuyButtonVariantClaim != null)
            {
                this.BuyButtonVariantClaim.onClick.AddListener(() => this.BuyButtonClick());
            }
            if (this.BuyButtonVariantBuy != null)
            {
                this.BuyButtonVariantBuy.onClick.AddListener(() => this.BuyButtonClick());
            }
        }

        /// <summary>
        /// Loads the offer definition for offerId, shows the buy button that matches the manager's
        /// current variant, and stores the purchase ids. With both buttons assigned and a variant
        /// other than the two names checked below, neither button's active state is changed. With
        /// only one button assigned, that one is switched on whatever the variant.
        /// </summary>
        protected virtual void SetSettings(string offerId)
        {
            if (offerId == null)
            {
                throw new System.IO.IOException("nieje setnuta hodnota metoda set Settings");
            }

            this.m_OfferDefinition = SpecialOfferManager.Instance.GetOfferDefinitionByOfferId(offerId);
            string currentVariant = SpecialOfferManager.Instance.GetOfferCurrentVariant();
            if (currentVariant == "variantButtonClaim")
            {
                if (this.BuyButtonVariantClaim != null)
                {
                    this.BuyButtonVariantClaim.gameObject.SetActive(true);
                }
                if (this.BuyButtonVariantBuy != null)
                {
                    this.BuyButtonVariantBuy.gameObject.SetActive(false);
                }
            }
            if (currentVariant == "variantButtonBuy")
            {
                if (this.BuyButtonVariantBuy != null)
                {
                    this.BuyButtonVariantBuy.gameObject.SetActive(true);
                }
                if (this.BuyButtonVariantClaim != null)
                {
                    this.BuyButtonVariantClaim.gameObject.SetActive(false);
                }
            }
            ////pokud je nastaven jen nakup tak jej zapni
            if (this.BuyButtonVariantBuy != null && this.BuyButtonVariantClaim == null)
            {
                this.BuyButtonVariantBuy.gameObject.SetActive(true);
            }
            ////pokud je nastaven jen claim tak jej zapni
            if (this.BuyButtonVariantClaim != null && this.BuyButtonVariantBuy == null)
            {
                this.BuyButtonVariantClaim.gameObject.SetActive(true);
            }

            // A null current purchase id marks an offer with no market purchase.
            m_PurchaseId = m_OfferDefinition._PurchaseId;
            m_PurchaseIdOldPrice = m_OfferDefinition._PurchaseIdOldPrice;
        }

        protected override void Start() 
        {
            base.Start();
        }

        /// <summary>
        /// Logs the accept event, then starts the purchase. The label is 'firstImpresion-ok' while
        /// the offer is in its first showing and 'ok' afterwards. The value is the manager's
        /// GetTime result cast to a long.
        /// </summary>
        protected virtual void BuyButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            string additionalText = "firstImpresion-";
            if (!SpecialOfferManager.Instance.IsOfferCreatedFirstTime())
            {
                additionalText = string.Empty;
            }
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("OFFER", SpecialOfferManager.Instance.GetOfferCurrentId() + "-" + SpecialOfferManager.Instance.GetOfferCurrentVariant(), additionalText + "ok", (long)SpecialOfferManager.Instance.GetTime());

            if (m_PurchaseId == null)
            {
                PaymentsScript.Instance.BuyItem(m_OfferDefinition._OfferId, true);
            }
            else
            {
                PaymentsScript.Instance.BuyItem(m_PurchaseId, false);
            }
        }

        /// <summary>
        /// Closes the top popup first. On the offer's first showing it then clears the flag, plays
        /// the activation particles and logs 'firstImpresion-cancel'. On later closes it refreshes
        /// cross-promotion and logs 'cancel'.
        /// </summary>
        protected virtual void OnCloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            ScreenHolder.Instance.CloseLastPopup();

            if (SpecialOfferManager.Instance.IsOfferCreatedFirstTime())
            {
                // The flag is cleared here, so a later close of the same offer takes the else
                // branch.
                SpecialOfferManager.Instance.IsOfferCreatedFirstTimeCancel();
                EffectHelper.Instance.ShowParticlesSpecialOfferActivated();

                MainContext.Instance.GoogleAnalyticsV3.LogEvent("OFFER", SpecialOfferManager.Instance.GetOfferCurrentId() + "-" + SpecialOfferManager.Instance.GetOfferCurrentVariant(), "firstImpresion-cancel", (long)SpecialOfferManager.Instance.GetTime());
            }
            else
            {
                CrossPromo.Instance.Refresh();
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("OFFER", SpecialOfferManager.Instance.GetOfferCurrentId() + "-" + SpecialOfferManager.Instance.GetOfferCurrentVariant(), "cancel", (long)SpecialOfferManager.Instance.GetTime());
            }
        }

        public override void FadeIn()
        {
            // From() starts the tween at world Y -800 and moves it to the panel's current position
            // over 0.5 seconds; OutBack overshoots slightly before settling.
            Panel.transform.DOMoveY(-800f, 0.5f).From().SetEase(Ease.OutBack).OnComplete(FadeInComplete);
        }

        private void FadeInComplete()
        {
        }

        public override void Init(params object[] initParams) 
        {
            base.Init();

            // Each id is looked up only when set; a null id passes a null pack, which leaves that
            // label untouched.
            InitVirtualCurrencyPack((m_PurchaseId != null) ? PaymentsScript.Instance.GetVirtualCurrencyPackByProductId(m_PurchaseId) : null, (m_PurchaseIdOldPrice != null) ? PaymentsScript.Instance.GetVirtualCurrencyPackByProductId(m_PurchaseIdOldPrice) : null);
        }

        /// <summary>
        /// Writes each label from its pack's market data, preferring the store's price-and-currency
        /// string. When that string is null or empty, it falls back to the numeric price with two
        /// decimals, so 4.5 becomes '4.50' and 2 becomes '2.00'. Each given pack's PurchaseType
        /// must be a PurchaseWithMarket for the cast to succeed.
        /// </summary>
        private void InitVirtualCurrencyPack(VirtualCurrencyPack currentPrice, VirtualCurrencyPack oldPrice)
        {
            if (oldPrice != null && OldPriceText != null)
            {
                if (string.IsNullOrEmpty(((PurchaseWithMarket)oldPrice.PurchaseType).MarketItem.MarketPriceAndCurrency))
                {
                    this.OldPriceText.text = ((PurchaseWithMarket)oldPrice.PurchaseType).MarketItem.Price.ToString("F", CultureInfo.InvariantCulture);
                }
                else
                {
                    this.OldPriceText.text = ((PurchaseWithMarket)oldPrice.PurchaseType).MarketItem.MarketPriceAndCurrency;
                }
            }

            if (currentPrice != null && CurrentPriceText != null)
            {
                if (string.IsNullOrEmpty(((PurchaseWithMarket)currentPrice.PurchaseType).MarketItem.MarketPriceAndCurrency))
                {
                    this.CurrentPriceText.text = ((PurchaseWithMarket)currentPrice.PurchaseType).MarketItem.Price.ToString("F", CultureInfo.InvariantCulture);
                }
                else
                {
                    this.CurrentPriceText.text = ((PurchaseWithMarket)currentPrice.PurchaseType).MarketItem.MarketPriceAndCurrency;
                }
            }

            // For a free offer, the current price is shown as zero with the old price's currency
            // symbol on the same side, for example "$ 0" or "0 $". This reads OldPriceText.text,
            // so it runs only when the old price was written above.
            if (currentPrice == null && oldPrice != null && OldPriceText != null && CurrentPriceText != null)
            {
                string currency = StringHelper.GetCurrencySymbol(OldPriceText.text);
                bool isLeading = StringHelper.IsCurrencyLeading(OldPriceText.text);
                if (isLeading)
                {
                    CurrentPriceText.text = currency + " 0";
                }
                else
                {
                    CurrentPriceText.text = "0 " + currency;
                }
            }
        }

        public override void FadeOut()
        {
        }

        /// <summary>
        /// Refreshes the countdown each frame. While the manager reports the offer running, the
        /// label shows its counter string; once it stops, the label shows 'Last chance'.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            if (TimerText != null)
            {
                if (SpecialOfferManager.Instance.IsRunning())
                {
                    string offerId;
                    OfferDefinition offerDefinition;
                    string counter;
                    double totalSeconds;

                    // Only the counter is taken from the returned offer info.
                    SpecialOfferManager.Instance.GetOfferInfo(out offerId, out offerDefinition, out counter, out totalSeconds);
                    TimerText.text = counter;
                }
                else
                {
                    TimerText.text = "Last chance";
                }
            }
        }
    }
}
