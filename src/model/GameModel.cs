using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// Holds the player's game state, loaded when the game starts from GameState.json in
    /// Application.persistentDataPath (a new player when there is none) and written back by Save,
    /// and the levels table shipped as Resources/levels.
    /// </summary>
    public class GameModel : MonoBehaviour
    {
        public static GameModel Instance;

        public GameState _GameState;

        public readonly List<Level> Levels = new List<Level>();

        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

        private static string SavePath
        {
            get { return Path.Combine(Application.persistentDataPath, "GameState.json"); }
        }

        private void Awake()
        {
            Instance = this;

            // One level a line: LevelID RewardCoins MaxBet UnlockTableId.
            foreach (string line in Resources.Load<TextAsset>("levels").text.Split('\n'))
            {
                string[] values = line.Trim().Split(' ');
                if (values.Length == 4 && !line.StartsWith("#"))
                {
                    Levels.Add(new Level { LevelID = int.Parse(values[0]), RewardCoins = int.Parse(values[1]), MaxBet = int.Parse(values[2]), UnlockTableId = int.Parse(values[3]) });
                }
            }

            _GameState = File.Exists(SavePath) ? JsonSerializer.Deserialize<GameState>(File.ReadAllText(SavePath), JsonOptions) : new GameState();
        }

        public void Save()
        {
            File.WriteAllText(SavePath, JsonSerializer.Serialize(_GameState, JsonOptions));
        }
    }

    /// <summary>
    /// What is saved of the player. A new player starts at level 1 with sound, music and
    /// notifications on and the lucky wheel bonus ready.
    /// </summary>
    public class GameState
    {
        public int CurrentLevelID = 1;
        public int SoftCurrency;

        public bool IsNotificationsEnabled = true;
        public bool IsSoundEnabled = true;
        public bool IsMusicEnabled = true;

        public bool RateUsDialogRated;
        public int RateUsDialogShowCount;

        public int LuckyWheelMultiplier = 1;
        public int LuckySpins;
        public DateTime LuckyWheelBonusTime;

        public int PiggyBankTimesBroken;
        public int PiggyBankBalance;

        public string OfferId;
        public string OfferVariant;
        public DateTime OfferEndTime;
        public bool OfferCreatedFirstTime;
        public int OfferMakings;
        public Dictionary<string, int> OfferTimesMade = new Dictionary<string, int>();

        [JsonIgnore]
        public Level CurrentLevel
        {
            get { return GameModel.Instance.Levels[CurrentLevelID - 1]; }
        }
    }

    public class Level
    {
        public int LevelID;
        public int RewardCoins;
        public int MaxBet;
        public int UnlockTableId;
    }
}
