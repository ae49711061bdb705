/*
 * Tests of the lucky wheel bonus and the no-cash popup, run through the loaded scene. Each test
 * sets GameState fields, clicks buttons by their path under ScreenHolder, and checks the stack of
 * shown screens, texts and log lines. Each test starts from a fresh save, where the wheel bonus is
 * ready after the first frame.
 */
using System;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.app.specialOffer;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BonusTests : GameTest
    {
        [Fact]
        public void LuckyWheelButtonCollectsTheReadyBonusAndCountsDown()
        {
            State.LuckyWheelMultiplier = 3;
            Engine.Frame();
            Assert.Equal("SPIN", Text("StartScreen/LuckyWheelButton/TimerText"));
            Assert.Equal("x3", Text("StartScreen/LuckyWheelButton/NasobicText"));

            // Drains the earlier lines, so the next Log() holds only what the click logged.
            Log();
            Click("StartScreen/LuckyWheelButton/LuckyButton");
            Assert.Contains("SoundManager: sfx ButtonClick", Log());
            Assert.Equal("StartScreen > KolesoStastiaPopup", Screens);
            Assert.Equal(1, State.LuckySpins);
            // Collecting starts a countdown that reads just under four hours right after the
            // click.
            Assert.Equal("03:59:59", Text("StartScreen/LuckyWheelButton/TimerText"));
            ScreenHolder.Instance.CloseLastPopup();

            // A click during the countdown still opens the wheel popup but adds no second spin.
            Click("StartScreen/LuckyWheelButton/LuckyButton");
            Assert.Equal("StartScreen > KolesoStastiaPopup", Screens);
            Assert.Equal(1, State.LuckySpins);

            // Restart reloads the scene on the same save folder, so the countdown has to come back
            // from the save.
            Restart();
            Assert.False(BonusControllerScript.Instance.IsLuckyWheelBonusAwailable());
            // Moving the bonus time one second into the past makes the button offer a spin again
            // after one frame.
            State.LuckyWheelBonusTime = DateTime.UtcNow.AddSeconds(-1);
            Engine.Frame();
            Assert.Equal("SPIN", Text("StartScreen/LuckyWheelButton/TimerText"));
        }

        [Fact]
        public void NoCashOffersTheWheelWhileABonusOrSpinIsThere()
        {
            OpenMachine("Levels/Books");
            // Without network, showing the popup also stacks NoInternetPopup on top of it; its OK
            // button closes only that one.
            Application.SimulatedReachability = NetworkReachability.NotReachable;
            Show("NoCashPopup");
            Assert.Equal("LevelScreen > NoCashPopup > NoInternetPopup", Screens);
            Click("NoInternetPopup/OkButton");
            Assert.Equal("LevelScreen > NoCashPopup", Screens);
            Assert.True(Object("NoCashPopup/BonusStateReady").activeSelf);
            Assert.False(Object("NoCashPopup/BonusStateWait").activeSelf);
            Assert.False(Object("NoCashPopup/BonusStateFreeCredits").activeSelf);

            // Spinning leaves the level screen for the start screen and collects the ready bonus
            // as one spin.
            Click("NoCashPopup/BonusStateReady/SpinButton");
            Assert.Equal("StartScreen > KolesoStastiaPopup", Screens);
            Assert.Equal(1, State.LuckySpins);
            ScreenHolder.Instance.CloseLastPopup();

            Application.SimulatedReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Show("NoCashPopup");
            // The bonus is now counting down, but the unused spin alone still keeps the wheel
            // offer shown.
            Assert.True(Object("NoCashPopup/BonusStateReady").activeSelf);
            State.LuckySpins = 0;
            Show("NoCashPopup");
            // With no ready bonus and no spin left, the free credits offer takes the wheel offer's
            // place.
            Assert.False(Object("NoCashPopup/BonusStateReady").activeSelf);
            Assert.True(Object("NoCashPopup/BonusStateFreeCredits").activeSelf);

            Click("NoCashPopup/BonusStateFreeCredits/FreeCreditsButton");
            Assert.Equal("StartScreen > NoCashPopup > AdsMetaGamePopup", Screens);
            ScreenHolder.Instance.CloseLastPopup();
            // Buying replaces the whole popup stack above the start screen with the shop.
            Click("NoCashPopup/BuyButton");
            Assert.Equal("StartScreen > ShopPopup", Screens);
        }

        [Fact]
        public void NoCashCloseShowsAnOfferOrElseAnInterstitial()
        {
            Show("NoCashPopup");
            Log();
            Click("NoCashPopup/CloseButton");
            Assert.Equal("StartScreen > FirstTimeDealPopup", Screens);
            Assert.DoesNotContain("Ads: interstitial POSITION_INTERESTIAL_BASIC", Log());
            ScreenHolder.Instance.CloseLastPopup();

            // With the current offer ending now and each listed offer counted as made twice,
            // closing shows no offer and logs the interstitial ad instead.
            State.OfferEndTime = DateTime.UtcNow;
            foreach (string offerId in new[] { OfferDefinition._FIRST_TIME_DEAL, OfferDefinition._OFFER_1, OfferDefinition._OFFER_2, OfferDefinition._OFFER_3, OfferDefinition._OFFER_4, OfferDefinition._OFFER_5_MEGA_SALE, OfferDefinition._OFFER_6_REMOVE_ADS, OfferDefinition._OFFER_FREE_1, OfferDefinition._OFFER_FREE_2 })
            {
                State.OfferTimesMade[offerId] = 2;
            }
            Show("NoCashPopup");
            Click("NoCashPopup/CloseButton");
            Assert.Equal("StartScreen", Screens);
            Assert.Contains("Ads: interstitial POSITION_INTERESTIAL_BASIC", Log());
        }
    }
}
