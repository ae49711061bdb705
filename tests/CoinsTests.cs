/*
 * Tests of the coin effects and the piggy bank. Coin flights are timed with Engine.Wait and
 * counted by the pooled clones under EffectHelper. Particle effects are found by their clone names
 * and positions. The piggy bank is checked through PiggyBankController, its full signal, its popup
 * and its start-screen button. Each test starts on a fresh save with no soft currency.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.External_Assets.Utils.pool.gameObject;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.piggyBankPopUp;
using Soomla.Store;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CoinsTests : GameTest
    {
        /// <summary>
        /// Instantiated copies are named after their prefab plus "(Clone)". Inactive ones are coins
        /// given back to the pool, so passing true counts every coin ever made.
        /// </summary>
        private static PoolableItemGO[] Coins(string prefab, bool includeInactive = false)
        {
            return GameObject.Find("EffectHelper").GetComponentsInChildren<PoolableItemGO>(includeInactive)
                .Where(c => c.gameObject.name == prefab + "(Clone)").ToArray();
        }

        [Fact]
        public void FlyingCoinsCreditAtOnceAndGoBackToTheirPool()
        {
            string dispatcher = null;
            // Records which dispatcher the last balance change named, to check that the flight
            // itself credited the coins.
            PaymentsScript.Instance.SignalCurrencyBallanceChanged.AddListener((currency, balance, added, by) => dispatcher = by);
            var end = new Vector3(0f, 500f);
            // Each pair is an amount and the number of coins that fly for it, for example 3000
            // coins flying as 17.
            foreach ((int amount, int count) in new[] { (50, 3), (100, 7), (300, 12), (3000, 17), (30000, 30) })
            {
                int before = State.SoftCurrency;
                Log();
                EffectHelper.Instance.AddSoftCurrencyAnimated(amount, Vector3.zero, end);
                // The balance is credited at once, before any coin has landed.
                Assert.Equal(before + amount, State.SoftCurrency);
                Assert.Equal(PaymentsScript.COINS_FLY, dispatcher);
                Assert.Contains("SoundManager: sfx CoinsPick", Log());

                // At 0.6 s every coin of the round is still in flight; one second later all have
                // gone back to the pool.
                Engine.Wait(0.6f);
                Assert.Equal(count, Coins("CoinPoolable").Length);
                Engine.Wait(1f);
                Assert.Empty(Coins("CoinPoolable"));
            }
            // Each round reuses the coins given back by earlier rounds, so the pool holds only as
            // many as the largest round, 30. Every coin is left at the end point's height of 500.
            PoolableItemGO[] pool = Coins("CoinPoolable", true);
            Assert.Equal(30, pool.Length);
            Assert.All(pool, c => Assert.Equal(500f, c.transform.position.y, 1));
        }

        [Fact]
        public void OldCoinEffectFliesEightCoinsAndCreditsOnceAt1Point2Seconds()
        {
            // The old effect flies 8 coins and credits the whole 500 once, between 1.1 s and 1.3
            // s; nothing more is added after that.
            EffectHelper.Instance.ObsoloteAddSoftCurrencyAnimated(500, Vector3.zero, new Vector3(0f, 500f));
            Engine.Frame();
            Assert.Equal(8, Coins("CoinPoolableOld").Length);

            Engine.Wait(1.1f);
            Assert.Equal(0, State.SoftCurrency);
            Engine.Wait(0.2f);
            Assert.Equal(500, State.SoftCurrency);
            Engine.Wait(1f);
            Assert.Equal(500, State.SoftCurrency);
            Assert.Empty(Coins("CoinPoolableOld"));
        }

        [Fact]
        public void ParticleEffectsLoadTheirPrefabAndPlaceIt()
        {
            EffectHelper effects = EffectHelper.Instance;
            var at = new Vector3(10f, 20f);
            var red = new Color(1f, 0f, 0f);

            // The special offer and lucky wheel particles are made under EffectHelper. The coins
            // fall is placed at height 500. The small stars play at speed 4 at the given point.
            // The generator takes EffectHelper as parent, the given color and the point.
            effects.ShowParticlesSpecialOfferActivated();
            Assert.NotNull(GameObject.Find("EffectHelper/ParticleSpecialOfferActivated(Clone)"));
            effects.ShowParticlesCoinsFall();
            Assert.Equal(500f, GameObject.Find("ParticleCoinsFall(Clone)").transform.position.y);
            effects.ShowParticlesStarsSmall(at);
            ParticleSystem stars = GameObject.Find("ParticleStarsSmall(Clone)").GetComponent<ParticleSystem>();
            Assert.Equal(4f, stars.playbackSpeed);
            Assert.Equal(20f, stars.transform.position.y);

            ParticleSystem generator = effects.ParticleGeneratorAG(at, red);
            Assert.Same(effects.transform, generator.transform.parent);
            Assert.Equal(red, generator.startColor);
            Assert.Equal(10f, generator.transform.position.x);
            effects.ShowParticlesSwitchToLuckyWheele(at);
            Assert.Equal(20f, GameObject.Find("EffectHelper/ParticlesSwitchLuckyWheel(Clone)").transform.position.y);
        }

        [Fact]
        public void PiggyBankSkimsSpendingUntilItIsFull()
        {
            PiggyBankController piggy = PiggyBankController.Instance;
            var full = new List<bool>();
            piggy.SignalOnPiggyBankFull.AddListener(full.Add);

            // After spending 1000 the bank reads 1000, and the break pack's coin amount follows
            // the balance. A second spend of 1000 brings it to 1993, and earning 5000 adds
            // nothing.
            PaymentsScript.Instance.AddSoftCurrency(-1000, null);
            Assert.Equal(1000, piggy.Balance);
            Assert.Equal(1000, PaymentsScript.Instance.GetVirtualCurrencyPackByProductId("piggy_bank_break").CurrencyAmount);
            PaymentsScript.Instance.AddSoftCurrency(-1000, null);
            Assert.Equal(1993, piggy.Balance);
            PaymentsScript.Instance.AddSoftCurrency(5000, null);
            Assert.Equal(1993, piggy.Balance);
            Assert.Empty(full);

            // Topping up to exactly 150000 fills the bank and signals true once; any more coins
            // stay capped at 150000.
            piggy.AddCoins(150000 - 1993);
            Assert.True(piggy.IsFull);
            Assert.Equal(new[] { true }, full);
            piggy.AddCoins(10);
            Assert.Equal(150000, piggy.Balance);
        }

        [Fact]
        public void PiggyBankBreakResetsTheBankAndGrowsItsCapacity()
        {
            PiggyBankController piggy = PiggyBankController.Instance;
            var full = new List<bool>();
            piggy.AddCoins(150000);
            // The listener is added after filling, so it sees only the signal that the break
            // sends.
            piggy.SignalOnPiggyBankFull.AddListener(full.Add);

            Log();
            // The store answers "not paid" by default, so the break credits no coins. It still
            // resets the bank to 1000, signals false, counts one break and raises the capacity
            // from 150000 to 200000.
            piggy.Break();
            Assert.Contains("Market: purchase piggy_bank_break not paid", Log());
            Assert.Equal(0, State.SoftCurrency);
            Assert.Equal(new[] { false }, full);
            Assert.Equal(1, piggy.TimesBroken);
            Assert.Equal(1000, piggy.Balance);
            Assert.Equal(200000, piggy.Capacity);

            piggy.AddCoins(4000);
            // Once paid, a break credits the whole balance, for example 4000 + 1000 = 5000. Each
            // break adds 50000 to the capacity.
            SoomlaStore.AnswerPaidForTests(true);
            piggy.Break();
            Assert.Equal(5000, State.SoftCurrency);
            Assert.Equal(1000, piggy.Balance);
            Assert.Equal(250000, piggy.Capacity);
            piggy.Break();
            Assert.Equal(6000, State.SoftCurrency);

            // After three breaks the capacity is 300000, so a saved balance of 900000 loads as
            // 300000. Breaking the bank then adds that to the 6000 already held.
            State.PiggyBankBalance = 900000;
            GameModel.Instance.Save();
            Restart();
            Assert.Equal(300000, PiggyBankController.Instance.Balance);
            PiggyBankController.Instance.Break();
            Assert.Equal(306000, State.SoftCurrency);
        }

        [Fact]
        public void PiggyBankPopupShowsTheBankAndBreaksIt()
        {
            PiggyBankController.Instance.AddCoins(150000);
            Show("PiggyBankPopup");
            Assert.Equal("150000", Text("PiggyBankPopup/CurrencyText"));
            Assert.True(Object("PiggyBankPopup/RibbonFull").activeSelf);

            // Breaking from the popup opens the reward popup in its place and resets the bank even
            // without a paid answer.
            Click("PiggyBankPopup/BreakButton");
            Assert.Equal("StartScreen > PurchaseRewardPopup", Screens);
            Assert.Equal(1000, PiggyBankController.Instance.Balance);
            ScreenHolder.Instance.CloseLastPopup();

            Show("PiggyBankPopup");
            Assert.Equal("1000", Text("PiggyBankPopup/CurrencyText"));
            Assert.False(Object("PiggyBankPopup/RibbonFull").activeSelf);
            Click("PiggyBankPopup/CloseButton");
            Assert.Equal("StartScreen", Screens);
        }

        [Fact]
        public void PiggyButtonFollowsTheBankAndOpensItsPopup()
        {
            GameObject ribbon = Object("StartScreen/PiggyBankButton/RibbonFull");
            Assert.False(ribbon.activeSelf);
            Log();
            // Filling the bank shows the ribbon on the start-screen button and fires its
            // animator's "Coins" trigger.
            PiggyBankController.Instance.AddCoins(150000);
            Assert.True(ribbon.activeSelf);
            Assert.Contains("Animator: trigger Coins", Log());

            Click("StartScreen/PiggyBankButton/PiggyButton");
            Assert.Equal("StartScreen > PiggyBankPopup", Screens);

            // The full bank comes back from the save, so the ribbon is on again after Restart.
            Restart();
            Assert.True(Object("StartScreen/PiggyBankButton/RibbonFull").activeSelf);
        }
    }
}
