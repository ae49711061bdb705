/*
 * Keeps the piggy bank button in step with PiggyBankController. It shows the full ribbon, plays a
 * coin animation when the balance changes, and opens the piggy bank popup on click.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.model;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.screens.piggyBankPopUp;

namespace Assets.Main.src.app.components
{
    public class PiggyBankButtonScript : MonoBehaviour
    {
        public Button PiggyButton;
        public GameObject RibbonFull;
        public Animator Animator;
        private readonly int _animatorHashCoins = Animator.StringToHash("Coins");

        private void OnEnable()
        {
            // Syncs the ribbon with the current state first, because the full signal may have
            // fired while this was disabled.
            RibbonFull.SetActive(PiggyBankController.Instance.IsFull);
            PiggyButton.onClick.AddListener(OnPiggyClick);
            PiggyBankController.Instance.SignalOnPiggyBankBalanceChanged.AddListener(OnBalanceChanged);
            PiggyBankController.Instance.SignalOnPiggyBankFull.AddListener(OnPiggyFull);
        }

        private void OnDisable()
        {
            // Removes the same listeners added in OnEnable, so enabling the button again does not
            // stack duplicate handlers.
            PiggyBankController.Instance.SignalOnPiggyBankFull.RemoveListener(OnPiggyFull);
            PiggyBankController.Instance.SignalOnPiggyBankBalanceChanged.RemoveListener(OnBalanceChanged);
            PiggyButton.onClick.RemoveListener(OnPiggyClick);
        }

        private void OnPiggyClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("PiggyBankPopup");
        }

        private void OnPiggyFull(bool isFull)
        {
            RibbonFull.SetActive(isFull);
        }

        private void OnBalanceChanged(int newBalance)
        {
            // The new balance value is ignored. Any change just fires the cached trigger hash.
            Animator.SetTrigger(_animatorHashCoins);
        }
    }
}
