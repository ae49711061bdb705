/*
 * Runs a piggy bank that fills as the player spends soft currency. Balance and TimesBroken live in
 * GameModel's game state, and each assignment saves it. Spending reported by PaymentsScript's
 * currency signal adds a declining share of the spent amount through AddCoins, which clamps at
 * Capacity and raises the balance and full signals. Break buys the piggy_bank_break pack, whose
 * amount OnPiggyBankBalanceChanged keeps equal to Balance, then resets the bank to InitialDeposit
 * and counts the break.
 */
using DG.Tweening;
using Assets.Main.src.app.model;
using Soomla.Store;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Main.src.app.screens.piggyBankPopUp
{
    public class PiggyBankController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake with no check, so Instance points to whichever PiggyBankController woke
        /// last.
        /// </summary>
        public static PiggyBankController Instance;

        private readonly Signal<bool> _signalOnPiggyBankFull = new Signal<bool>();
        private readonly Signal<int> _signalOnPiggyBankBalanceChanged = new Signal<int>();

        public static int InitialDeposit = 1000;

        public static float MaxMultiplier = 1.0f;
        public static float MinMultiplier = 0.01f;

        public static int MinCapacity = 150000;
        public static int AdditionalCapacityPerTimeBroken = 50000;

        public bool IsFull
        {
            get { return Balance >= Capacity; }
        }

        public int TimesBroken
        {
            get { return GameModel.Instance._GameState.PiggyBankTimesBroken; }
            set
            {
                GameModel.Instance._GameState.PiggyBankTimesBroken = value;
                GameModel.Instance.Save();
            }
        }

        public int Capacity
        {
            // For example, after two breaks: 150000 + 2 × 50000 = 250000.
            get { return MinCapacity + TimesBroken*AdditionalCapacityPerTimeBroken; }
        }

        public int Balance
        {
            get { return GameModel.Instance._GameState.PiggyBankBalance; }
            set
            {
                GameModel.Instance._GameState.PiggyBankBalance = value;
                GameModel.Instance.Save();
            }
        }

        public float Multiplier
        {
            get
            {
                // Divides by MinCapacity, not Capacity, and Mathf.Lerp clamps t to 0..1. At
                // Balance 75000 the multiplier is 1 + (0.01 − 1) × 0.5 = 0.505, and from 150000 up
                // it stays at 0.01.
                var percentageComplete = (float) Balance/MinCapacity;
                return Mathf.Lerp(MaxMultiplier, MinMultiplier, percentageComplete);
            }
        }

        public Signal<bool> SignalOnPiggyBankFull
        {
            get { return _signalOnPiggyBankFull; }
        }

        public Signal<int> SignalOnPiggyBankBalanceChanged
        {
            get { return _signalOnPiggyBankBalanceChanged; }
        }

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            // Trims a stored balance that exceeds Capacity. It then sends the current Balance
            // through the handler so the pack amount matches from the start.
            if (Balance > Capacity)
            {
                Balance = Capacity;
            }

            PaymentsScript.Instance.SignalCurrencyBallanceChanged.AddListener(HandlerSignalCurrencyBalanceChanged);
            SignalOnPiggyBankBalanceChanged.AddListener(OnPiggyBankBalanceChanged);
            OnPiggyBankBalanceChanged(Balance);
        }

        private void OnDestroy()
        {
            SignalOnPiggyBankBalanceChanged.RemoveListener(OnPiggyBankBalanceChanged);
            PaymentsScript.Instance.SignalCurrencyBallanceChanged.RemoveListener(HandlerSignalCurrencyBalanceChanged);
        }

        public void AddCoins(int amount)
        {
            if (amount <= 0)
            {
                return;
            }

            var filled = false;

            // Comparing against the remaining room, instead of adding first, keeps Balance +
            // amount from overflowing int. An exact fit counts as filled.
            if (amount >= (Capacity - Balance))
            {
                filled = true;
                Balance = Capacity;
            }
            else
            {
                Balance += amount;
            }

            SignalOnPiggyBankBalanceChanged.Dispatch(Balance);

            if (filled)
            {
                SignalOnPiggyBankFull.Dispatch(true);
            }
        }

        public void Break()
        {
            // The listener is removed around BuyItem, so currency changes raised by the purchase
            // are not counted as spending into the bank.
            PaymentsScript.Instance.SignalCurrencyBallanceChanged.RemoveListener(HandlerSignalCurrencyBalanceChanged);

            if (IsFull)
            {
                // Dispatched before the reset, so listeners such as the popup's ribbon clear while
                // the bank is still full.
                SignalOnPiggyBankFull.Dispatch(false);
            }

            PaymentsScript.Instance.BuyItem("piggy_bank_break", false);

            PaymentsScript.Instance.SignalCurrencyBallanceChanged.AddListener(HandlerSignalCurrencyBalanceChanged);

            TimesBroken++;
            Balance = InitialDeposit;
            SignalOnPiggyBankBalanceChanged.Dispatch(Balance);
        }

        public void ResetToInitialValue()
        {
            // Assigns directly without dispatching either signal, so listeners keep their old
            // values until the next change.
            Balance = InitialDeposit;
            TimesBroken = 0;
        }

        private void HandlerSignalCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded,
            string lastDispatcher)
        {
            // Only decreases in soft_currency count. Spending 1000 at multiplier 0.505 adds
            // RoundToInt(505) = 505 coins.
            if (virtualCurrency.ItemId == "soft_currency" && amountAdded < 0)
            {
                AddCoins(Mathf.RoundToInt(Multiplier*(-amountAdded)));
            }
        }

        private void OnPiggyBankBalanceChanged(int newBalance)
        {
            var pack = PaymentsScript.Instance.GetVirtualCurrencyPackByProductId("piggy_bank_break");
            pack.CurrencyAmount = newBalance;

        }
    }
}
