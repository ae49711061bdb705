using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Main.src.app.model;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Loads the scene the host loads, on a new save folder, and starts the game with one frame.
    /// A test fails when the game logged an exception.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        private readonly string _saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> _log = new List<string>();

        protected GameTest()
        {
            Restart();
        }

        protected static GameState State
        {
            get { return GameModel.Instance._GameState; }
        }

        /// <summary>
        /// The screens shown, bottom first, as "StartScreen > OptionsPopup".
        /// </summary>
        protected static string Screens
        {
            get
            {
                Transform holder = GameObject.Find("ScreenHolder").transform;
                return string.Join(" > ", Enumerable.Range(0, holder.childCount).Select(holder.GetChild)
                    .Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name));
            }
        }

        /// <summary>
        /// Loads the scene again on the same save folder, as a new start of the game.
        /// </summary>
        protected void Restart()
        {
            Log();
            Engine.LoadScene(_saveFolder, typeof(MainContext).Assembly);
            Engine.Frame();
        }

        /// <summary>
        /// The log lines since the last call.
        /// </summary>
        protected List<string> Log()
        {
            List<string> lines = Engine.TakeLog();
            _log.AddRange(lines);
            return lines;
        }

        protected static GameObject Object(string path)
        {
            return GameObject.Find("ScreenHolder/" + path);
        }

        protected static string Text(string path)
        {
            return Object(path).GetComponent<Text>().text;
        }

        protected static string SpriteName(string path)
        {
            return Object(path).GetComponent<Image>().sprite.name;
        }

        protected static void Click(string path)
        {
            Engine.Click("ScreenHolder/" + path);
        }

        /// <summary>
        /// The call other game code makes, then one frame, as the host's show command.
        /// </summary>
        protected static void Show(string screenName, params object[] args)
        {
            ScreenHolder.Instance.ShowScreen(screenName, args);
            Engine.Frame();
        }

        protected static void OpenMachine(string levelId)
        {
            Assets.Main.src.app.screen.levelScreen.LevelScreenView.Instance._currentLevelID = levelId;
            Show("LevelScreen");
        }

        public void Dispose()
        {
            Log();
            SoomlaStore.AnswerPaidForTests(false);
            Application.SimulatedReachability = null;
            Directory.Delete(_saveFolder, true);
            Assert.DoesNotContain(_log, line => line.StartsWith("Exception"));
        }
    }
}
