using System;
using Assets.Main.src.app.model;
using UnityEngine;

namespace Assets.Main.src.app.screens.dailyBonus
{
    /// <summary>
    /// The lucky wheel bonus: ready for a new player, and again a fixed time after it was collected.
    /// The time of the next bonus is kept in the saved game state and runs on the clock.
    /// </summary>
    public class BonusControllerScript : MonoBehaviour
    {
        public static BonusControllerScript Instance;

        public const int LuckyWheelBonusWaitSeconds = 4 * 60 * 60;

        /// <summary>
        /// Seconds until the bonus is ready again, 0 while it is ready.
        /// </summary>
        public double LuckyTimeRemaining
        {
            get { return Math.Max(0, (GameModel.Instance._GameState.LuckyWheelBonusTime - DateTime.UtcNow).TotalSeconds); }
        }

        private void Awake()
        {
            Instance = this;
        }

        public bool IsLuckyWheelBonusAwailable()
        {
            return DateTime.UtcNow >= GameModel.Instance._GameState.LuckyWheelBonusTime;
        }

        /// <summary>
        /// Gives one lucky spin and starts the wait for the next bonus.
        /// </summary>
        public void CollectLuckyWheelBonus()
        {
            GameModel.Instance._GameState.LuckySpins++;
            GameModel.Instance._GameState.LuckyWheelBonusTime = DateTime.UtcNow.AddSeconds(LuckyWheelBonusWaitSeconds);
            GameModel.Instance.Save();
        }
    }
}
