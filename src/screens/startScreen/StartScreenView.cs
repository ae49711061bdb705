/*
 * Runs the start menu. Seven play buttons each open the level screen for one machine, but only
 * once the player's current level reaches that machine's threshold (1, 10, 20 and so on up to 60).
 * Otherwise a NeedLevelPopup is shown with the required level as its argument. Other buttons open
 * the options, credits, free-credits and coming-soon popups, and each handler logs a 'Button -
 * Click' analytics event after showing its screen, except a locked play button, which returns
 * without logging. Init aligns the menu scroller with the current level, starts the soundtrack at
 * full music volume and requests an interstitial ad.
 */
using UnityEngine.UI;
using Assets.Main.src.app.model;
using Assets.Main.src.app.components;
using Assets.Main.src.app.utils;
using Assets.Main.src.app.screen.levelScreen;

namespace Assets.Main.src.app.screens.startScreen
{
    /// <summary>
    /// StartScreen view.
    /// </summary>
    public class StartScreenView :  ScreenView
    {
        /// <summary>
        /// Each play button needs a SaveMouseDown component, because Awake subscribes to its CLICK
        /// event rather than to a Button onClick.
        /// </summary>
        public MainMenuItem PlayButton;
        public MainMenuItem PlayButton2;
        public MainMenuItem PlayButton3;
        public MainMenuItem PlayButton4;
        public MainMenuItem PlayButton5;
        public MainMenuItem PlayButton6;
        public MainMenuItem PlayButton7;
        /// <summary>
        /// Wired directly, since the field is already a SaveMouseDown.
        /// </summary>
        public SaveMouseDown ComingSoon;

        public Button BonusButton;

        public Button MenuButton;
        public Button FreeCreditsButton;
        public Button CreditsButton;

        /// <summary>
        /// Moved to the current level twice: in Start through SelectLevel, with the id cast to
        /// uint, and in Init through SetLevel with the plain int.
        /// </summary>
        public MainMenuScroller mainMenuScrollerScript;

        /// <summary>
        /// Awake this instance.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            // GetComponent returns null when a play button lacks SaveMouseDown; reading CLICK
            // would then throw and stop the rest of Awake.
            PlayButton.GetComponent<SaveMouseDown>().CLICK.AddListener(PlayButton1Click);
            PlayButton2.GetComponent<SaveMouseDown>().CLICK.AddListener(PlayButton2Click);
            PlayButton3.GetComponent<SaveMouseDown>().CLICK.AddListener(PlayButton3Click);
            PlayButton4.GetComponent<SaveMouseDown>().CLICK.AddListener(PlayButton4Click);
            PlayButton5.GetComponent<SaveMouseDown>().CLICK.AddListener(PlayButton5Click);
            PlayButton6.GetComponent<SaveMouseDown>().CLICK.AddListener(PlayButton6Click);
            PlayButton7.GetComponent<SaveMouseDown>().CLICK.AddListener(PlayButton7Click);

            ComingSoon.CLICK.AddListener(ComingSoonClick);

            MenuButton.onClick.AddListener(() => MenuButtonClick());
            CreditsButton.onClick.AddListener(() => CreditsButtonClick());
            FreeCreditsButton.onClick.AddListener(() => FreeCreditsButtonClick());
        }

        void FreeCreditsButtonClick()
        {
            ScreenHolder.Instance.ShowScreen("AdsMetaGamePopup");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - FreeCredits", string.Empty, 0L);
        }

        void MenuButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            ScreenHolder.Instance.ShowScreen("OptionsPopup");
			MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - Menu", string.Empty, 0L);
        }

        void CreditsButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            ScreenHolder.Instance.ShowScreen("CreditsPopup");
            // Logged under 'Credits - Menu' rather than the 'StartScreen - ' prefix the other
            // buttons use.
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Credits - Menu", string.Empty, 0L);
        }

        protected override void Start() 
        {
            mainMenuScrollerScript.SelectLevel((uint)GameModel.Instance._GameState.CurrentLevel.LevelID);
        }

        /// <summary>
        /// For example, at level 25 buttons 1 to 3 open their machines, while button 4 shows
        /// NeedLevelPopup with '30'. The check uses &lt;, so reaching the named level exactly
        /// unlocks the machine.
        /// </summary>
        void PlayButton1Click()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            // A level id of 0 or below shows the popup with '1'.
            if (GameModel.Instance._GameState.CurrentLevel.LevelID < 1)
            {
                ScreenHolder.Instance.ShowScreen("NeedLevelPopup", "1");
                return;
            }
            // The resource path is stored on the LevelScreenView singleton before LevelScreen is
            // shown, so it is already set when that screen opens.
            LevelScreenView.Instance._currentLevelID = "Levels/Multiplay81";
            ScreenHolder.Instance.ShowScreen("LevelScreen");
            // Only a successful open is logged; the locked path returns before this line.
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - Play", string.Empty, 0L);
        }

        void PlayButton2Click()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            if (GameModel.Instance._GameState.CurrentLevel.LevelID < 10)
            {
                ScreenHolder.Instance.ShowScreen("NeedLevelPopup", "10");
                return;
            }
            LevelScreenView.Instance._currentLevelID = "Levels/Books";
            ScreenHolder.Instance.ShowScreen("LevelScreen");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - Play2", string.Empty, 0L);
        }

        void PlayButton3Click()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            if (GameModel.Instance._GameState.CurrentLevel.LevelID < 20)
            {
                ScreenHolder.Instance.ShowScreen("NeedLevelPopup", "20");
                return;
            }
            LevelScreenView.Instance._currentLevelID = "Levels/Sizzling";
            ScreenHolder.Instance.ShowScreen("LevelScreen");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - Play3", string.Empty, 0L);
        }

        void PlayButton4Click()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            // Each machine unlocks at the level its popup names, for example level 30 here.
            if (GameModel.Instance._GameState.CurrentLevel.LevelID < 30)
            {
                ScreenHolder.Instance.ShowScreen("NeedLevelPopup", "30");
                return;
            }
            LevelScreenView.Instance._currentLevelID = "Levels/ChipRunner";
            ScreenHolder.Instance.ShowScreen("LevelScreen");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - Play4", string.Empty, 0L);
        }

        void PlayButton5Click()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            if (GameModel.Instance._GameState.CurrentLevel.LevelID < 40)
            {
                ScreenHolder.Instance.ShowScreen("NeedLevelPopup", "40");
                return;
            }
            LevelScreenView.Instance._currentLevelID = "Levels/Lucky";
            ScreenHolder.Instance.ShowScreen("LevelScreen");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - Play5", string.Empty, 0L);
        }

        void PlayButton6Click()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            if (GameModel.Instance._GameState.CurrentLevel.LevelID < 50)
            {
                ScreenHolder.Instance.ShowScreen("NeedLevelPopup", "50");
                return;
            }
            LevelScreenView.Instance._currentLevelID = "Levels/JokerPlus2";
            ScreenHolder.Instance.ShowScreen("LevelScreen");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - Play6", string.Empty, 0L);
        }

        void PlayButton7Click()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            if (GameModel.Instance._GameState.CurrentLevel.LevelID < 60)
            {
                ScreenHolder.Instance.ShowScreen("NeedLevelPopup", "60");
                return;
            }
            LevelScreenView.Instance._currentLevelID = "Levels/JokerStrong";
            ScreenHolder.Instance.ShowScreen("LevelScreen");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - Play7", string.Empty, 0L);
        }

        /// <summary>
        /// Opens the coming-soon popup with no level check.
        /// </summary>
        void ComingSoonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            ScreenHolder.Instance.ShowScreen("ComingSoonPopup");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "StartScreen - Coming soon", string.Empty, 0L);
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        protected override void Update()
        {
        }

        /// <summary>
        /// Init StartScreen.
        /// </summary>
        /// <param name="initParams">Init parameters.</param>
        public override void Init(params object[] initParams)
        {
            // Calls the base Init without forwarding initParams.
            base.Init();

            mainMenuScrollerScript.SetLevel(GameModel.Instance._GameState.CurrentLevel.LevelID);

            // Plays Soundtrack1 and sets music volume to 1, the full level, each time the start
            // screen is initialised.
            SoundManager.Play(SoundModel.Instance.Soundtrack1, true);
            SoundManager.SetVolumeMusic(1f); 
            // Asks AdsHelper for an interstitial at the back-button position key on every
            // initialisation of this screen.
            AdsHelper.Instance.ShowInterestialOnPosition("POSITION_INTERESTIAL_BACKBUTTON");
        }
    }
}
