using Assets.Main.src.app.model;
using Assets.Main.src.game.components;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.game
{
    /// <summary>
    /// The level engine on each slot machine prefab. LevelScreenView hands it the screen's Menu and
    /// Back buttons and its ListaBot before Init.
    /// </summary>
    public class LevelEngine : MonoBehaviour, ILevelEngine
    {
        public Button MenuButton { get; set; }
        public Button BackButton { get; set; }
        public ListaBotScript ListaBot { get; set; }
        public int _sazka { get; private set; }

        /// <summary>
        /// Wires Menu to the options popup and Back to the lobby, and sets the bet.
        /// </summary>
        public void Init()
        {
            MenuButton.onClick.AddListener(MenuButtonClick);
            BackButton.onClick.AddListener(BackButtonClick);
            SetMaxBet();
        }

        /// <summary>
        /// The bet becomes the current level's max bet.
        /// </summary>
        public void SetMaxBet()
        {
            _sazka = GameModel.Instance._GameState.CurrentLevel.MaxBet;
        }

        private void MenuButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("OptionsPopup");
        }

        private void BackButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("StartScreen");
        }

        /// <summary>
        /// The screen's buttons outlive the machine, so their listeners go with it.
        /// </summary>
        private void OnDestroy()
        {
            MenuButton.onClick.RemoveListener(MenuButtonClick);
            BackButton.onClick.RemoveListener(BackButtonClick);
        }
    }
}
