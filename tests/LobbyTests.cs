/*
 * Exercises the lobby StartScreen through the shared GameTest helpers. It covers start-up music,
 * ads and scroller position, play buttons gated by player level, the lobby popups, option toggles
 * kept across Restart, the rate-us timing rules, the looping special offer text, the back key and
 * re-showing the current screen. State that must survive a restart is written with
 * GameModel.Instance.Save() before Restart() is called. Screen stacks are compared as Screens
 * strings, "A > B" with the topmost entry last.
 */
using System.Linq;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screen.levelScreen;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LobbyTests : GameTest
    {
        [Fact]
        public void StartOpensTheLobbyAtThePlayersMachine()
        {
            // Level 25 is saved and the game restarted so that the lobby opens already scrolled,
            // with the content at x -800.
            State.CurrentLevelID = 25;
            GameModel.Instance.Save();
            Restart();

            var log = Log();
            Assert.Equal("StartScreen", Screens);
            Assert.Contains("SoundManager: music Soundtrack1", log);
            Assert.Contains("SoundManager: music volume 1", log);
            Assert.Contains("Ads: interstitial POSITION_INTERESTIAL_BACKBUTTON", log);
            Transform content = Object("StartScreen/mainMenuScrollerScript/Content").transform;
            Assert.Equal(-800f, content.localPosition.x);

            // Raising the level to 35 makes the scroller move the content 400 units further, to
            // -1200 within one second; the last argument compares to one decimal place.
            State.CurrentLevelID = 35;
            Engine.Wait(1f);
            Assert.Equal(-1200f, content.localPosition.x, 1);
        }

        [Fact]
        public void PlayButtonsOpenTheirMachineFromItsUnlockLevelOn()
        {
            // Each tuple holds the button name, the level at which its machine opens, the level ID
            // it loads and the analytics action logged on the click.
            var machines = new[]
            {
                ("PlayButton", 1, "Levels/Multiplay81", "StartScreen - Play"),
                ("PlayButton2", 10, "Levels/Books", "StartScreen - Play2"),
                ("PlayButton3", 20, "Levels/Sizzling", "StartScreen - Play3"),
                ("PlayButton4", 30, "Levels/ChipRunner", "StartScreen - Play4"),
                ("PlayButton5", 40, "Levels/Lucky", "StartScreen - Play5"),
                ("PlayButton6", 50, "Levels/JokerPlus2", "StartScreen - Play6"),
                ("PlayButton7", 60, "Levels/JokerStrong", "StartScreen - Play7")
            };
            foreach ((string button, int level, string machine, string action) in machines)
            {
                // One level below the requirement the button opens NeedLevelPopup showing "Level
                // N" instead of the machine; the first machine opens at level 1, so it has no case
                // below.
                if (level > 1)
                {
                    State.CurrentLevelID = level - 1;
                    Click("StartScreen/" + button);
                    Assert.Equal("StartScreen > NeedLevelPopup", Screens);
                    Assert.Equal("Level " + level, Text("NeedLevelPopup/LevelText"));
                    ScreenHolder.Instance.CloseLastPopup();
                }

                // At exactly the required level the click loads the machine and logs the click,
                // and Show("StartScreen") returns to the lobby for the next tuple.
                State.CurrentLevelID = level;
                Log();
                Click("StartScreen/" + button);
                Assert.Equal("LevelScreen", Screens);
                Assert.Equal(machine, LevelScreenView.Instance._currentLevelID);
                Assert.Contains("Analytics: Button - Click | " + action + " |  | 0", Log());
                Show("StartScreen");
            }
        }

        [Fact]
        public void NeedLevelPopupContinueClosesIt()
        {
            // The second argument to Show reaches the popup, which displays it as "Level 30".
            Show("NeedLevelPopup", "30");
            Assert.Equal("Level 30", Text("NeedLevelPopup/LevelText"));

            Click("NeedLevelPopup/ContinueButton");
            Assert.Equal("StartScreen", Screens);
        }

        [Fact]
        public void LobbyButtonsOpenTheirPopups()
        {
            // Each tuple holds a lobby button, the popup it opens and the analytics action;
            // CloseLastPopup after each leaves StartScreen alone for the next.
            var buttons = new[]
            {
                ("ComingSoon", "ComingSoonPopup", "StartScreen - Coming soon"),
                ("MenuButton", "OptionsPopup", "StartScreen - Menu"),
                ("CreditsButton", "CreditsPopup", "Credits - Menu"),
                ("FreeCreditsButton", "AdsMetaGamePopup", "StartScreen - FreeCredits")
            };
            foreach ((string button, string popup, string action) in buttons)
            {
                Log();
                Click("StartScreen/" + button);
                Assert.Equal("StartScreen > " + popup, Screens);
                Assert.Contains("Analytics: Button - Click | " + action + " |  | 0", Log());
                ScreenHolder.Instance.CloseLastPopup();
            }
        }

        [Fact]
        public void OptionsTogglesFlipTheSavedSwitchesAndTheSoundManager()
        {
            // Music is saved as off before the restart, so the options popup shows the music
            // switch off while notifications and sound are on; PaytableItem is hidden because the
            // popup was opened from the lobby.
            State.IsMusicEnabled = false;
            GameModel.Instance.Save();
            Restart();
            Click("StartScreen/MenuButton");
            Assert.False(Object("OptionsPopup/PaytableItem").activeSelf);
            Assert.Equal("OnSprite", SpriteName("OptionsPopup/NotifButton/Bezec"));
            Assert.Equal("OffSprite", SpriteName("OptionsPopup/MusicButton/Bezec"));
            Assert.Equal("OnSprite", SpriteName("OptionsPopup/SoundButton/Bezec"));

            Log();
            // Each toggle flips one switch and logs the sound manager's mute state; once sound is
            // off, the music toggle must produce no ButtonClick sfx.
            Click("OptionsPopup/SoundButton");
            Assert.Contains("SoundManager: sfx muted True", Log());
            Assert.Equal("OffSprite", SpriteName("OptionsPopup/SoundButton/Bezec"));
            Click("OptionsPopup/MusicButton");
            var log = Log();
            Assert.Contains("SoundManager: music muted False", log);
            Assert.DoesNotContain("SoundManager: sfx ButtonClick", log);
            Click("OptionsPopup/NotifButton");
            // The switch knob slides rather than jumps; after 0.3 s it sits at x -40, matching the
            // off state read back after the restart.
            Engine.Wait(0.3f);
            Assert.Equal(-40f, Object("OptionsPopup/NotifButton/Bezec").transform.localPosition.x, 1);

            // After Restart all three flipped switches come back from saved state, and the sound
            // manager starts with sfx muted.
            Restart();
            Assert.False(State.IsSoundEnabled);
            Assert.True(State.IsMusicEnabled);
            Assert.False(State.IsNotificationsEnabled);
            Assert.Contains("SoundManager: sfx muted True", Log());
            Click("StartScreen/MenuButton");
            Assert.Equal("OffSprite", SpriteName("OptionsPopup/NotifButton/Bezec"));
        }

        [Fact]
        public void OptionsButtonsOpenCouponAndExitAndClose()
        {
            Click("StartScreen/MenuButton");
            Click("OptionsPopup/InsertCodeButton");
            Assert.Equal("StartScreen > OptionsPopup > CouponPopup", Screens);
            ScreenHolder.Instance.CloseLastPopup();
            Click("OptionsPopup/ExitButton");
            Assert.Equal("StartScreen > OptionsPopup > ExitGamePopup", Screens);
            ScreenHolder.Instance.CloseLastPopup();

            Click("OptionsPopup/CloseButton");
            Assert.Equal("StartScreen", Screens);
            Assert.Contains("Analytics: Button - Click | Options - CloseOptions |  | 0", Log());
        }

        [Fact]
        public void RateDialogWaitsForPlayTimeAndStopsAfterRateNeverOrTwoDismissals()
        {
            // No rate dialog before play time accrues; after 300 seconds TryShowRateDialog
            // succeeds and opens RateUsPopup.
            Assert.False(RateUsController.Instance.TryShowRateDialog());
            Engine.Wait(300f);
            Assert.True(RateUsController.Instance.TryShowRateDialog());
            Assert.Equal("StartScreen > RateUsPopup", Screens);

            // Later makes the dialog not ready again, and Never, clicked 300 seconds on, keeps it
            // from becoming ready after a further 300 seconds.
            RateUsController.Instance.LaterClicked();
            Assert.False(RateUsController.Instance.IsReady());
            Engine.Wait(300f);
            RateUsController.Instance.NeverClicked();
            Engine.Wait(300f);
            Assert.False(RateUsController.Instance.IsReady());

            // With the saved show count at 3 the dialog is ready again after a restart and 300
            // seconds, and Never stops it once more.
            State.RateUsDialogShowCount = 3;
            GameModel.Instance.Save();
            Restart();
            Engine.Wait(300f);
            Assert.True(RateUsController.Instance.IsReady());
            RateUsController.Instance.NeverClicked();
            Engine.Wait(300f);
            Assert.False(RateUsController.Instance.IsReady());

            // Rate stops the dialog even with the show count reset to 0 and across a restart.
            State.RateUsDialogShowCount = 0;
            RateUsController.Instance.RateClicked();
            Restart();
            Engine.Wait(300f);
            Assert.False(RateUsController.Instance.TryShowRateDialog());
        }

        [Fact]
        public void SpecialOfferTextStepsThroughItsPositionsAndLoops()
        {
            Transform text = Object("StartScreen/SpecialOfferButton/textInfo").transform;
            // Select is lazy, so ToArray below runs the waits in order; each step waits up to the
            // absolute time given by subtracting Time.time, and the expected positions step by
            // 130.
            var seen = new[] { 1.5f, 3.5f, 8f, 11.5f }.Select(time =>
            {
                Engine.Wait(time - Time.time);
                return Mathf.RoundToInt(text.localPosition.x);
            });
            Assert.Equal(new[] { 0, -130, -260, -390 }, seen.ToArray());

            // At 12.3 s the text is between 1 and 130 on its way back, and 1.5 s later it is at 0
            // again, closing the loop.
            Engine.Wait(12.3f - Time.time);
            Assert.InRange(text.localPosition.x, 1f, 130f);
            Engine.Wait(1.5f);
            Assert.Equal(0, Mathf.RoundToInt(text.localPosition.x));
        }

        [Fact]
        public void BackKeyGoesToTheTopPopupOnly()
        {
            // With no popup open the back key leaves StartScreen in place.
            Engine.Back();
            Assert.Equal("StartScreen", Screens);

            // The back key acts only on the topmost popup: NeedLevelPopup ignores it, and once
            // that popup is closed by hand the key closes LevelUpUnlockSlotPopup.
            Show("LevelUpUnlockSlotPopup");
            Show("NeedLevelPopup", "10");
            Engine.Back();
            Assert.Equal("StartScreen > LevelUpUnlockSlotPopup > NeedLevelPopup", Screens);

            ScreenHolder.Instance.CloseLastPopup();
            Engine.Back();
            Assert.Equal("StartScreen", Screens);
        }

        [Fact]
        public void ShowingTheCurrentScreenClosesItsPopupsAndInitsItAgain()
        {
            // Showing StartScreen while it is current closes both popups and logs the start music
            // again; CloseLastPopup afterwards leaves the screen unchanged.
            Show("OptionsPopup");
            Show("CreditsPopup");
            Assert.Equal("StartScreen > OptionsPopup > CreditsPopup", Screens);

            Log();
            Show("StartScreen");
            Assert.Equal("StartScreen", Screens);
            Assert.Contains("SoundManager: music Soundtrack1", Log());

            ScreenHolder.Instance.CloseLastPopup();
            Assert.Equal("StartScreen", Screens);
        }
    }
}
