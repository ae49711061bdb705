/*
 * Shows the level-up reward for GameModel's current level and pays it out on Continue. Init fills
 * the level, coin and max-bet texts and re-enables the button, and FadeIn plays a fanfare and
 * scales the panel in. Continue disables itself and passes the reward coins to EffectHelper's
 * animated soft-currency add and to StatsScript. It also refreshes the open level's max bet and
 * slides the panel away. When the tween ends, Exit closes the popup, requests an interstitial and,
 * for level ids 10 to 60 in steps of ten, opens the slot unlock popup. Update spins and pulses
 * Luce every frame.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Assets.Main.src.app.model;
using System.Collections.Generic;
using Assets.Main.src.app.components;
using Assets.Main.src.app.screens;
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.game;
using Assets.Main.src.app.specialOffer;

namespace Assets.Main.src.app.screens.levleUpPopup
{
    public class LevelUpPopupView : ScreenView
    {
        public GameObject Panel;
        public Button ContinueButton;
        public Text LevelText;
        public Text CoinsText;
        public Text MaxBetText;

        public GameObject Luce;

        public GameObject CoinImage;
        public GameObject CoinImageEndPos;

        protected override void Awake()
        {
            base.Awake();
            ContinueButton.onClick.AddListener(ContinueButtonClick);
        }

        private void ContinueButtonClick()
        {
            // Because interactable is turned off below, repeated clicks during the exit tween do
            // nothing; Init turns it back on for the next display.
            if (!ContinueButton.interactable) return;

            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ContinueButton.interactable = false;

            EffectHelper.Instance.AddSoftCurrencyAnimated(GameModel.Instance._GameState.CurrentLevel.RewardCoins, CoinImage.transform.position, CoinImageEndPos.transform.position);
            StatsScript.Instance.LevelUpBallanceChange += GameModel.Instance._GameState.CurrentLevel.RewardCoins;

            //update levelEngine from gameModel if level screen still opened
            if (LevelScreenView.Instance != null && LevelScreenView.Instance._currentLevel != null)
            {
                LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().SetMaxBet();
            }

            var sequence = DOTween.Sequence();

            // The slide starts 1 second into the sequence and lasts 0.5 seconds, so Exit runs
            // about 1.5 seconds after the click.
            sequence.Insert(1f, Panel.transform.DOMoveY(800f, 0.5f).SetEase(Ease.Linear));

            sequence.AppendCallback(Exit);
        }

        private void Exit()
        {
            ScreenHolder.Instance.CloseLastPopup();

            AdsHelper.Instance.ShowInterestialOnPosition("POSITION_INTERESTIAL_BASIC");

            List<int> unlockLevels = new List<int>() { 10, 20, 30, 40, 50, 60};
            // IndexOf returns -1 when the id is absent, so LevelID 30 opens the unlock popup and
            // 35 does not.
            if (unlockLevels.IndexOf(GameModel.Instance._GameState.CurrentLevel.LevelID) != -1)
            {

                ScreenHolder.Instance.ShowScreen("LevelUpUnlockSlotPopup");
            }

        }

        public void NavigationBackClicked()
        {
            if (!ContinueButton.interactable) return;
            ContinueButtonClick();
        }

        public override void FadeIn()
        {
            SoundManager.PlaySFX(SoundModel.Instance.LevelUpFanfare);

            Panel.transform.localPosition = new Vector3(0f, 0f, 0);
            Panel.transform.localScale = new Vector3(0f, 0f, 0);
            Panel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack)
                .OnComplete(FadeInComplete);
        }

        private void FadeInComplete()
        {


        }
        public override void Init(params object[] initParams)
        {
            base.Init();
            LevelText.text = GameModel.Instance._GameState.CurrentLevel.LevelID.ToString();
            // The format groups thousands and shows no decimals, so 12500 becomes "12,500" under a
            // culture that uses a comma separator.
            CoinsText.text = string.Format("{0:#,##0}", GameModel.Instance._GameState.CurrentLevel.RewardCoins);
            MaxBetText.text = "MAX BET " + string.Format("{0:#,##0}", GameModel.Instance._GameState.CurrentLevel.MaxBet);


            ContinueButton.interactable = true;
        }

        protected override void Update()
        {
            base.Update();
            // Rotates backwards at 50 degrees per second; multiplying by deltaTime keeps the speed
            // the same at any frame rate.
            Luce.transform.localEulerAngles = new Vector3(Luce.transform.localEulerAngles.x, Luce.transform.localEulerAngles.y, Luce.transform.localEulerAngles.z - Time.deltaTime * 50);

            // Taking fixedTime modulo pi keeps the sine argument in [0, pi), so the factor rises
            // from 0 to 1 and falls back every 3.14 seconds or so. At 1.57 s it is 1 and the scale
            // becomes 1.2, so Luce pulses between 1.0 and 1.2.
            float overSize = (float)System.Math.Sin(Time.fixedTime % System.Math.PI);

            overSize = 1 + overSize * 0.2f;
            Luce.transform.localScale = new Vector3(overSize, overSize, overSize);
        }
    }
}
