/*
 * Drives the lucky wheel button. Every frame it shows either a spin prompt or a countdown, plus
 * the current multiplier. A click collects the bonus when one is available and opens the wheel
 * popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.model;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.screens.dailyBonus;

namespace Assets.Main.src.app.components
{
    public class LuckyWheelButtonScript : MonoBehaviour
    {
        public Button LuckyButton;
        public Text TimerText;
        public GameObject Nasobic;
        public Text NasobicText;

        private void Awake()
        {
            LuckyButton.onClick.AddListener(LuckyButtonClick);
        }

        private void LuckyButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            if (BonusControllerScript.Instance.IsLuckyWheelBonusAwailable())
            {
                BonusControllerScript.Instance.CollectLuckyWheelBonus();
            }

			// The popup opens whether or not a bonus was collected just above.
			ScreenHolder.Instance.ShowScreen("KolesoStastiaPopup");
        }

        private void Start()
        {
        }

        private void Update()
        {
            if (BonusControllerScript.Instance.IsLuckyWheelBonusAwailable())
            {
                TimerText.text = "SPIN";
            }
            else
            {
                TimeSpan ts = TimeSpan.FromSeconds(BonusControllerScript.Instance.LuckyTimeRemaining);
                // The remaining seconds are turned into a clock time, so the display wraps past 24
                // hours. For example, 90000 s shows 01:00:00.
                TimerText.text = new DateTime(ts.Ticks).ToString("HH:mm:ss");
            }

            NasobicText.text = "x" + GameModel.Instance._GameState.LuckyWheelMultiplier;
        }

        public void Init()
        {
        }
    }
}
