/*
 * Announces a newly unlocked slot and offers to jump straight into it. Init picks the slot picture
 * from the current level's UnlockTableId, and PlayNow uses the same id to choose a level resource
 * path. PlayNow closes the popup and tears down the running level. It then writes the new path
 * into LevelScreenView.Instance._currentLevelID, asks ScreenHolder to show the level screen and
 * logs an analytics event whose label carries the id. OK and back navigation only close the popup.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.app.components;
using Assets.Main.src.app.screen.levelScreen;

namespace Assets.Main.src.app.screens.levleUpPopup
{
    public class LevelUpUnlockSlotPopupView : ScreenView
    {
        public GameObject Panel;
        public Button OkButton;
        public Button PlayNowButton;
        public Image SlotImage;

        /// <summary>
        /// Preview sprites for the unlocked slot; Init picks one by UnlockTableId.
        /// </summary>
        public Sprite Slots2Sprite;
        public Sprite Slots3Sprite;
        public Sprite Slots4Sprite;
        public Sprite Slots5Sprite;
        public Sprite Slots6Sprite;
        public Sprite Slots7Sprite;
        public Sprite Slots8Sprite;

        protected override void Awake()
        {
            base.Awake();
            OkButton.onClick.AddListener(OkButtonClick);
            PlayNowButton.onClick.AddListener(PlayNowButtonClick);

        }

        private void PlayNowButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            // The popup is closed before the range check, so an out-of-range id still dismisses
            // it.
            ScreenHolder.Instance.CloseLastPopup();

            // Ids 1 to 7 map to level paths; any other id only closes the popup and keeps the
            // current level.
            if (GameModel.Instance._GameState.CurrentLevel.UnlockTableId < 1 || GameModel.Instance._GameState.CurrentLevel.UnlockTableId > 7)
            {
                return;
            }

            // DestroyLevel clears _currentLevelID, so each case below must assign the new path
            // after this call; assigning first would leave the level screen with an empty id.
            LevelScreenView.Instance.DestroyLevel();

            // For example, UnlockTableId 3 sets "Levels/Sizzling" and logs "LevelUpUnlockSlotPopup
            // - Play3"; the label for id 1 has no number suffix.
            switch (GameModel.Instance._GameState.CurrentLevel.UnlockTableId)
            {
                case 1:
                    LevelScreenView.Instance._currentLevelID = "Levels/Multiplay81";
                    // Requested only after the id is written, because LevelScreenView.Init loads
                    // from _currentLevelID.
                    ScreenHolder.Instance.ShowScreen("LevelScreen");
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "LevelUpUnlockSlotPopup - Play", string.Empty, 0);
                    break;

                case 2:
                    LevelScreenView.Instance._currentLevelID = "Levels/Books";
                    ScreenHolder.Instance.ShowScreen("LevelScreen");
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "LevelUpUnlockSlotPopup - Play2", string.Empty, 0);
                    break;

                case 3:
                    LevelScreenView.Instance._currentLevelID = "Levels/Sizzling";
                    ScreenHolder.Instance.ShowScreen("LevelScreen");
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "LevelUpUnlockSlotPopup - Play3", string.Empty, 0);
                    break;
                case 4:
                    LevelScreenView.Instance._currentLevelID = "Levels/ChipRunner";
                    ScreenHolder.Instance.ShowScreen("LevelScreen");
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "LevelUpUnlockSlotPopup - Play4", string.Empty, 0);
                    break;
                case 5:
                    LevelScreenView.Instance._currentLevelID = "Levels/Lucky";
                    ScreenHolder.Instance.ShowScreen("LevelScreen");
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "LevelUpUnlockSlotPopup - Play5", string.Empty, 0);
                    break;
                case 6:
                    LevelScreenView.Instance._currentLevelID = "Levels/JokerPlus2";
                    ScreenHolder.Instance.ShowScreen("LevelScreen");
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "LevelUpUnlockSlotPopup - Play6", string.Empty, 0);
                    break;
                case 7:
                    LevelScreenView.Instance._currentLevelID = "Levels/JokerStrong";
                    ScreenHolder.Instance.ShowScreen("LevelScreen");
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "LevelUpUnlockSlotPopup - Play7", string.Empty, 0);
                    break;
            }
        }

        private void OkButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup(); 
        }

        /// <summary>
        /// Back navigation behaves exactly like OK: a click sound and a close, with no change of
        /// level.
        /// </summary>
        public void NavigationBackClicked()
        {
            OkButtonClick();
        }

        public override void FadeIn()
        {
            SoundManager.PlaySFX(SoundModel.Instance.LevelUpFanfare);
            Panel.transform.localPosition = new Vector3(0f, 0f, 0);
            Panel.transform.localScale = new Vector3(0f, 0f, 0);
            // Starts at zero scale at the panel's local origin and grows to full size in half a
            // second, with a slight OutBack overshoot.
            Panel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack)
                .OnComplete(FadeInComplete);
        }

        private void FadeInComplete()
        {

        }
        public override void Init(params object[] initParams)
        {
            base.Init();

            // Ids 1 and 2 both show Slots2Sprite. Any id outside 1 to 8 leaves the sprite from the
            // previous display in place.
            switch (GameModel.Instance._GameState.CurrentLevel.UnlockTableId)
            {
                case 1:
                    SlotImage.sprite = Slots2Sprite;
                    break;
                
                case 2:
                    SlotImage.sprite = Slots2Sprite;
                    break;
                case 3:
                    SlotImage.sprite = Slots3Sprite;
                    break;
                case 4:
                    SlotImage.sprite = Slots4Sprite;
                    break;
                case 5:
                    SlotImage.sprite = Slots5Sprite;
                    break;
                case 6:
                    SlotImage.sprite = Slots6Sprite;
                    break;
                case 7:
                    SlotImage.sprite = Slots7Sprite;
                    break;
                case 8:
                    SlotImage.sprite = Slots8Sprite;
                    break;
            }
        }
    }
}
