/*
 * Offers three routes to coins: the shop, the bonus wheel, or free credits through the ads
 * meta-game popup. Init calls RefreshScreen, which checks the connection and then shows either the
 * ready-to-spin state or the free-credits state. The shop and wheel actions close this popup
 * before opening their screens. Closing without choosing an action tries a special offer and falls
 * back to an interstitial ad.
 */
using UnityEngine;
using DG.Tweening;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.app.components;
using UnityEngine.UI;
using Assets.Main.src.app.screens;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.specialOffer;

namespace Assets.Main.src.app.screens.noCash
{
    public class NoCashPopupView : ScreenView
    {
        public GameObject Panel;
        public Button CloseButton;
        public Button BuyButton;

        public GameObject BonusStateReady;
        public GameObject BonusStateWait;
        public GameObject BonusStateFreeCredits;

        public Button SpinButton;
        public Text TimerText;

        public Button FreeCreditsButton;

        protected override void Awake()
        {
            base.Awake();
            CloseButton.onClick.AddListener(OnCloseButtonClick);
            BuyButton.onClick.AddListener(BuyButtonClick);

            SpinButton.onClick.AddListener(SpinButtonClick);
            FreeCreditsButton.onClick.AddListener(FreeCreditsButtonClick);
        }

        private void FreeCreditsButtonClick()
        {
            ScreenHolder.Instance.ShowScreen("AdsMetaGamePopup");
        }

        private void SpinButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();

            ScreenHolder.Instance.ShowScreen("StartScreen");
            // Requests the start screen and then the wheel popup, in that order. The lucky-wheel
            // bonus is collected only when it is available.
            ScreenHolder.Instance.ShowScreen("KolesoStastiaPopup");

            if (BonusControllerScript.Instance.IsLuckyWheelBonusAwailable()) BonusControllerScript.Instance.CollectLuckyWheelBonus();
        }

        private void BuyButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
            ScreenHolder.Instance.ShowScreen("ShopPopup");
        }

        private void OnCloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();

            // A false result means no offer was shown, and only then is the interstitial
            // requested, so this click never triggers both.
            if (!SpecialOfferManager.Instance.TryToShowOfferAndWindow())
            {
                AdsHelper.Instance.ShowInterestialOnPosition("POSITION_INTERESTIAL_BASIC");
            }
        }

        public override void FadeIn()
        {
            // With From(), the panel starts at world y -800 and eases up to its placed position.
            Panel.transform.DOMoveY(-800f, 0.5f).From().SetEase(Ease.OutBack);
        }

        public override void Init(params object[] initParams)
        {
            base.Init();
            RefreshScreen();
        }

        private void RefreshScreen()
        {
            InternetChecker.Instance.CheckConnection();

            // Free spins left in LuckySpins count as ready even when the wheel bonus is not
            // available. BonusStateWait is switched off in both branches.
            if (BonusControllerScript.Instance.IsLuckyWheelBonusAwailable() || GameModel.Instance._GameState.LuckySpins > 0)
            {
                BonusStateReady.SetActive(true);
                BonusStateWait.SetActive(false);
                BonusStateFreeCredits.SetActive(false);
                //bonus awailable
            }
            else
            {
                BonusStateReady.SetActive(false);
                BonusStateWait.SetActive(false);
                BonusStateFreeCredits.SetActive(true);
            }
        }
    }
}
