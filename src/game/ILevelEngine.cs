using Assets.Main.src.game.components;
using UnityEngine.UI;

namespace Assets.Main.src.game
{
    /// <summary>
    /// The engine of a slot machine level, as the level screen and the pay tables reach it.
    /// </summary>
    public interface ILevelEngine
    {
        Button MenuButton { get; set; }
        Button BackButton { get; set; }
        ListaBotScript ListaBot { get; set; }

        /// <summary>
        /// The current bet.
        /// </summary>
        int _sazka { get; }

        void Init();
        void SetMaxBet();
    }
}
