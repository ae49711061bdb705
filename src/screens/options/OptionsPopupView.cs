/*
 * Options popup that toggles notifications, music and sound, and opens the paytable, coupon and
 * exit screens. Init syncs the three toggle buttons with the flags in GameModel's game state and
 * shows the paytable entry only while a level is loaded. Each toggle handler flips its flag and
 * then redraws its button from the game state. Every action logs a button-click analytics event.
 */
using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.screens.components;
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.app.specialOffer;

namespace Assets.Main.src.app.screens.options
{
    public class OptionsPopupView : ScreenView
    {
        public GameObject Panel;
        public Button CloseButton;

        public Button NotifButton;
        public Button MusicButton;
        public Button SoundButton;

        public Button InsertCodeButton;

        public Button ExitButton;

        public Button PaytableButton;

        /// <summary>
        /// Shown only while LevelScreenView has a loaded level; Init sets this.
        /// </summary>
        public GameObject PaytableItem;

        protected override void Awake()
        {
            base.Awake();

            CloseButton.onClick.AddListener(CloseButtonClick);
            NotifButton.onClick.AddListener(NotifButtonClick);
            InsertCodeButton.onClick.AddListener(InsertCodeButtonClick);
            MusicButton.onClick.AddListener(MusicButtonClick);
            SoundButton.onClick.AddListener(SoundButtonClick);
            ExitButton.onClick.AddListener(ExitButtonClick);
            PaytableButton.onClick.AddListener(PaytableButtonClick);
        }

        private void PaytableButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            // The options popup is closed before the paytable is requested, unlike Exit, which
            // leaves this popup open.
            ScreenHolder.Instance.CloseLastPopup();
            ScreenHolder.Instance.ShowScreen("PayTablePopup");

            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Paytable", string.Empty, 0);
        }

        private void ExitButtonClick()
        {
            // Plays no click sound and does not close this popup before requesting the exit
            // dialog.
            ScreenHolder.Instance.ShowScreen("ExitGamePopup");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Exit", string.Empty, 0);
        }


        private void NotifButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            // Notifications are flipped and saved here directly, while music and sound go through
            // SoundModel setters.
            GameModel.Instance._GameState.IsNotificationsEnabled = !GameModel.Instance._GameState.IsNotificationsEnabled;
            GameModel.Instance.Save();

            NotifButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsNotificationsEnabled, true);

            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Notifications", string.Empty, 0);
        }

        private void InsertCodeButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("CouponPopup");

            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Kupony", string.Empty, 0);
        }

        private void SoundButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            // The new value is the inverse of the stored flag. The button is then drawn from the
            // flag as read back after the setter, not from the value computed here.
            SoundModel.Instance.SetIsSoundEnabled(!GameModel.Instance._GameState.IsSoundEnabled);

            SoundButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsSoundEnabled, true);

            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Sound", string.Empty, 0);
        }

        private void MusicButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            // Same pattern as sound: invert the stored flag through SoundModel, then redraw the
            // button from the game state.
            SoundModel.Instance.SetIsMusicEnabled(!GameModel.Instance._GameState.IsMusicEnabled);

            MusicButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsMusicEnabled, true);

            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Music", string.Empty, 0);
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            ScreenHolder.Instance.CloseLastPopup();

            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - CloseOptions", string.Empty, 0);
        }

        public override void Init(params object[] initParams)
        {
            // The initial state is applied with false, while the click handlers pass true to the
            // same call.
            NotifButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsNotificationsEnabled, false);
            SoundButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsSoundEnabled, false);
            MusicButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsMusicEnabled, false);

            // Reads LevelScreenView.Instance, so the level screen must have run Awake before this
            // popup initialises. A level that was destroyed or never loaded hides the paytable
            // entry.
            if (LevelScreenView.Instance._currentLevel != null)
                PaytableItem.SetActive(true);
            else
                PaytableItem.SetActive(false);
        }

        public override void FadeIn()
        {
            // Slides the panel up from world y -800 over half a second, with an OutBack overshoot.
            Panel.transform.DOMoveY(-800f, 0.5f).From().SetEase(Ease.OutBack);
        }
    }

}
