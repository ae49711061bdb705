/*
 * Shows the piggy bank popup. Init resets the pig graphics and buttons, then shows
 * PiggyBankController's Balance and full ribbon; signal listeners added in Start keep both current
 * while the popup lives. Breaking closes the popup, opens PurchaseRewardPopup with the balance and
 * calls Break on the controller.
 */
using DG.Tweening;
using Assets.Main.src.app.model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.piggyBankPopUp
{
    public class PiggyBankPopupView : ScreenView
    {
        public GameObject Panel;
        public Button CloseButton;
        public Button BreakButton;
        public GameObject PiggyOk;
        public GameObject PiggyBroken;
        public GameObject RibbonFull;
        public Text CurrencyText;

        protected override void Start()
        {
            base.Start();
            // Relies on PiggyBankController.Instance being set already. The listeners are removed
            // in OnDestroy, so a destroyed popup is not called back.
            PiggyBankController.Instance.SignalOnPiggyBankBalanceChanged.AddListener(OnPiggyBalanceChanged);
            PiggyBankController.Instance.SignalOnPiggyBankFull.AddListener(OnPiggyFullChanged);
            CloseButton.onClick.AddListener(CloseButtonClick);
            BreakButton.onClick.AddListener(BreakButtonClick);
        }

        private void OnDestroy()
        {
            PiggyBankController.Instance.SignalOnPiggyBankBalanceChanged.RemoveListener(OnPiggyBalanceChanged);
            PiggyBankController.Instance.SignalOnPiggyBankFull.RemoveListener(OnPiggyFullChanged);
            CloseButton.onClick.RemoveListener(CloseButtonClick);
            BreakButton.onClick.RemoveListener(BreakButtonClick);
        }

        public override void Init(params object[] initParams)
        {
            base.Init();

            PiggyOk.SetActive(true);
            PiggyBroken.SetActive(false);
            CloseButton.gameObject.SetActive(true);
            BreakButton.gameObject.SetActive(true);


            SetBalanceText(PiggyBankController.Instance.Balance);
            RibbonFull.SetActive(PiggyBankController.Instance.IsFull);
        }

        public override void FadeIn()
        {
            Panel.transform.localPosition = Vector3.zero;
            // From() makes the tween start at world y −800 and end at the zero local position just
            // set. It starts after 0.2 s, with OutBack overshooting slightly at the end.
            Panel.transform.DOMoveY(-800f, 0.4f).From().SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(FadeInComplete);
        }

        void FadeInComplete()
        {
        }

        private void SetBalanceText(int balance)
        {
            CurrencyText.text = balance.ToString();
        }

        private void OnPiggyBalanceChanged(int balance)
        {
            SetBalanceText(balance);
        }

        private void OnPiggyFullChanged(bool isFull)
        {
            // Break dispatches false here before resetting, which hides the ribbon.
            RibbonFull.SetActive(isFull);
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }

        private void BreakButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            SoundManager.PlaySFX(SoundModel.Instance.CoinsPick);
            ScreenHolder.Instance.CloseLastPopup();
            // Balance is read before Break, which resets it to InitialDeposit, so the reward popup
            // gets the amount that was saved up.
            ScreenHolder.Instance.ShowScreen("PurchaseRewardPopup", PiggyBankController.Instance.Balance, 0);
            PiggyBankController.Instance.Break();
        }
    }
}
