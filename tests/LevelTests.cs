/*
 * Drives the level screen through the shared GameTest helpers. It covers loading machine prefabs
 * under the screen and wiring their engine to the screen's buttons, the options and paytable
 * popups, the level-up reward with its timed slide-out, and the unlock popup that jumps to another
 * machine. Tests set State.CurrentLevelID before opening a machine, so the level-dependent amounts
 * they assert are fixed.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.game;
using Assets.Main.src.game.common;
using Assets.Main.src.game.components;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelTests : GameTest
    {
        [Fact]
        public void LevelScreenHoldsOneMachineWiredToTheScreen()
        {
            LevelScreenView screen = LevelScreenView.Instance;
            // The first Log() result is dropped so that the next call holds only the lines
            // produced by opening the machine.
            Log();
            OpenMachine("Levels/Lucky");
            var log = Log();
            Assert.Contains("SoundManager: music LuckyLuckSoundtrack", log);
            Assert.Contains("SoundManager: music volume 1", log);
            Assert.Equal("Levels/Lucky", WinPrototypes.Instance.LevelID);
            // _currentLevel is the instantiated machine; the checks below require it to be a
            // direct child of the screen and to share the screen's MenuButton and BackButton.
            GameObject lucky = screen._currentLevel;
            Assert.Same(screen.transform, lucky.transform.parent);
            ILevelEngine engine = lucky.GetComponent<ILevelEngine>();
            Assert.Same(screen.MenuButton, engine.MenuButton);
            Assert.Same(screen.BackButton, engine.BackButton);
            // The ListaBotScript is taken from the machine's last child, and it and the engine
            // must reference each other.
            ListaBotScript listaBot = lucky.transform.GetChild(lucky.transform.childCount - 1).GetComponent<ListaBotScript>();
            Assert.Same(listaBot, engine.ListaBot);
            Assert.Same(engine, listaBot.LevelEngine);
            Assert.Equal(5, engine._sazka);

            // Loading another level must destroy the previous machine; Unity's overloaded == makes
            // a destroyed GameObject compare equal to null, which is why the check uses == rather
            // than Assert.Null.
            screen.LoadLevel("Levels/Books");
            Assert.True(lucky == null);
            Assert.Equal("Levels/Books", screen._currentLevelID);
            // Only one engine may remain under the screen after the switch.
            Assert.Single(screen.GetComponentsInChildren<ILevelEngine>());

            // Showing LevelScreen while it is current logs music again, this time Soundtrack2 at
            // volume 0.2 rather than the Lucky soundtrack at volume 1.
            Show("LevelScreen");
            var again = Log();
            Assert.Contains("SoundManager: music Soundtrack2", again);
            Assert.Contains("SoundManager: music volume 0.2", again);

            GameObject books = screen._currentLevel;
            // Leaving for StartScreen destroys the machine object but keeps _currentLevelID; only
            // DestroyLevel clears the ID, to an empty string.
            Show("StartScreen");
            Assert.True(books == null);
            Assert.Equal("Levels/Books", screen._currentLevelID);
            screen.DestroyLevel();
            Assert.Equal(string.Empty, screen._currentLevelID);
        }

        [Fact]
        public void LevelMenuOffersThePaytableAndBackReturnsToTheLobby()
        {
            // Opening the same machine twice in a row must still leave one working screen, and the
            // menu click below must log exactly one ButtonClick sfx.
            OpenMachine("Levels/Books");
            OpenMachine("Levels/Books");
            Log();
            Click("LevelScreen/MenuButton");
            Assert.Equal("LevelScreen > OptionsPopup", Screens);
            Assert.Single(Log(), line => line == "SoundManager: sfx ButtonClick");
            // PaytableItem shows in OptionsPopup when it is opened from a level; the lobby click
            // at the end expects it hidden.
            Assert.True(Object("OptionsPopup/PaytableItem").activeSelf);

            Click("OptionsPopup/PaytableItem/PaytableButton");
            Assert.Equal("LevelScreen > PayTablePopup", Screens);
            // Closing PayTablePopup by hand leaves LevelScreen on top, so the BackButton click
            // below acts on the level screen itself.
            ScreenHolder.Instance.CloseLastPopup();

            Click("LevelScreen/BackButton");
            Assert.Equal("StartScreen", Screens);
            Click("StartScreen/MenuButton");
            Assert.False(Object("OptionsPopup/PaytableItem").activeSelf);
        }

        [Fact]
        public void PayTableShowsTheMachinesWinsForTheBetAndSlidesOutOnBack()
        {
            // At player level 5 the Books paytable shows $12 and $1,250 for these two symbols; the
            // level-10 ChipRunner check further down expects thousands shortened as $2K.
            State.CurrentLevelID = 5;
            OpenMachine("Levels/Books");
            Show("PayTablePopup");
            Transform panel = Object("PayTablePopup/Panel").transform;
            // The paytable prefab is instantiated as the panel's first child, and its clone name
            // tells which machine's table was chosen.
            GameObject table = panel.GetChild(0).gameObject;
            Assert.Equal("PayTableBooks(Clone)", table.name);
            Assert.Equal("$12", Text("PayTablePopup/Panel/PayTableBooks(Clone)/JQDesina1/CoinsText"));
            Assert.Equal("$1,250", Text("PayTablePopup/Panel/PayTableBooks(Clone)/Kniha3/CoinsText"));

            // Showing the popup again replaces the table: the earlier clone is destroyed and the
            // panel still holds exactly one child.
            Show("OptionsPopup");
            Show("PayTablePopup");
            Assert.True(table == null);
            Assert.Equal(1, panel.childCount);

            // The back button and then the back key close only PayTablePopup; it is still listed
            // at 0.7 s and gone by 0.9 s, and once the slide ends its table is removed, leaving
            // zero children.
            Click("PayTablePopup/BackButton");
            Engine.Back();
            Engine.Wait(0.7f);
            Assert.Equal("LevelScreen > OptionsPopup > PayTablePopup", Screens);
            Engine.Wait(0.2f);
            Assert.Equal("LevelScreen > OptionsPopup", Screens);
            Assert.Equal(0, panel.childCount);

            State.CurrentLevelID = 10;
            OpenMachine("Levels/ChipRunner");
            Show("PayTablePopup");
            Assert.Equal("$2K", Text("PayTablePopup/Panel/PayTableChipRunner(Clone)/KolesoTexts/Koleso1"));
            Assert.Equal("$250", Text("PayTablePopup/Panel/PayTableChipRunner(Clone)/KolesoTexts/Koleso5"));
            // Opened straight over the level screen, the paytable is gone 0.8 s after the back
            // key.
            Engine.Back();
            Engine.Wait(0.8f);
            Assert.Equal("LevelScreen", Screens);

            // An unknown level ID makes the paytable log the error line and fall back to the
            // Sizzling table.
            LevelScreenView.Instance._currentLevelID = "Levels/Unknown";
            Log();
            Show("PayTablePopup");
            Assert.Contains("Error: CHYBA - inicializujem paytable z neznameho levelu", Log());
            Assert.Equal("PayTableSizzling(Clone)", panel.GetChild(0).gameObject.name);
        }

        [Fact]
        public void LevelUpContinuePaysOnceAndOpensTheUnlockPopupAfterTheSlide()
        {
            // Opening at level 9 and then raising the level to 10 gives the popup its figures:
            // level 10, 10,000 coins and MAX BET 50.
            State.CurrentLevelID = 9;
            OpenMachine("Levels/Sizzling");
            State.CurrentLevelID = 10;
            Show("LevelUpPopup");
            Assert.Equal("10", Text("LevelUpPopup/LevelText"));
            Assert.Equal("10,000", Text("LevelUpPopup/CoinsText"));
            Assert.Equal("MAX BET 50", Text("LevelUpPopup/MaxBetText"));

            Log();
            // Continue is pressed twice and the back key once more, yet the reward is paid once:
            // 10,000 soft currency, matching LevelUpBallanceChange, with the machine's _sazka
            // raised to 50.
            Click("LevelUpPopup/ContinueButton");
            Click("LevelUpPopup/ContinueButton");
            Engine.Back();
            Assert.Equal(10000, State.SoftCurrency);
            Assert.Equal(10000, StatsScript.Instance.LevelUpBallanceChange);
            Assert.Equal(50, LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka);
            Assert.Contains("SoundManager: sfx CoinsPick", Log());

            // The popup is still shown at 1.35 s and replaced by LevelUpUnlockSlotPopup by 1.55 s,
            // which also logs a basic interstitial ad.
            Engine.Wait(1.35f);
            Assert.Equal("LevelScreen > LevelUpPopup", Screens);
            Engine.Wait(0.2f);
            Assert.Equal("LevelScreen > LevelUpUnlockSlotPopup", Screens);
            Assert.Contains("Ads: interstitial POSITION_INTERESTIAL_BASIC", Log());
            ScreenHolder.Instance.CloseLastPopup();

            // At level 11, two back presses close the popup without opening the unlock popup and
            // the reward is added once: 10,000 plus 11,000 gives 21,000.
            State.CurrentLevelID = 11;
            Show("LevelUpPopup");
            Engine.Back();
            Engine.Back();
            Engine.Wait(1.6f);
            Assert.Equal("LevelScreen", Screens);
            Assert.Equal(21000, State.SoftCurrency);
        }

        [Fact]
        public void UnlockPopupPlayNowOpensTheUnlockedMachine()
        {
            // At player level 20 the unlock popup shows Slots3Sprite, and Play Now replaces the
            // Books machine with Levels/Sizzling and logs a Play3 click.
            State.CurrentLevelID = 20;
            OpenMachine("Levels/Books");
            GameObject books = LevelScreenView.Instance._currentLevel;
            Show("LevelUpUnlockSlotPopup");
            Assert.Equal("Slots3Sprite", SpriteName("LevelUpUnlockSlotPopup/SlotImage"));

            Log();
            Click("LevelUpUnlockSlotPopup/PlayNowButton");
            Assert.Equal("LevelScreen", Screens);
            Assert.True(books == null);
            Assert.Equal("Levels/Sizzling", LevelScreenView.Instance._currentLevelID);
            // Assert.True on a UnityEngine.Object uses its implicit bool conversion, which is
            // false for null or destroyed objects.
            Assert.True(LevelScreenView.Instance._currentLevel);
            Assert.Contains("Analytics: Button - Click | LevelUpUnlockSlotPopup - Play3 |  | 0", Log());

            // OK only closes the popup and leaves the loaded machine in place.
            Show("LevelUpUnlockSlotPopup");
            Click("LevelUpUnlockSlotPopup/OkButton");
            Assert.Equal("LevelScreen", Screens);

            // With UnlockTableId set to 8 the popup shows Slots8Sprite, while Play Now still
            // leaves Levels/Sizzling as the current machine.
            State.CurrentLevel.UnlockTableId = 8;
            Show("LevelUpUnlockSlotPopup");
            Assert.Equal("Slots8Sprite", SpriteName("LevelUpUnlockSlotPopup/SlotImage"));
            Click("LevelUpUnlockSlotPopup/PlayNowButton");
            Assert.Equal("LevelScreen", Screens);
            Assert.Equal("Levels/Sizzling", LevelScreenView.Instance._currentLevelID);
            Assert.True(LevelScreenView.Instance._currentLevel);
        }
    }
}
