using DG.Tweening;
using UnityEngine;

namespace Assets.Main.src.app.components
{
    /// <summary>
    /// Scrolls the lobby's row of machines so the newest machine the player's level unlocks is in
    /// view. A machine unlocks every ten levels, the first at level 1.
    /// </summary>
    public class MainMenuScroller : MonoBehaviour
    {
        public GameObject Content;

        private const int LevelsPerMachine = 10;
        private const int LastMachine = 6;
        private const float MachineWidth = 400f;
        private const float ScrollTime = 0.5f;

        /// <summary>
        /// Places the row at the level's machine at once.
        /// </summary>
        public void SetLevel(int level)
        {
            Content.transform.localPosition = MachinePosition(level);
        }

        /// <summary>
        /// Scrolls the row to the level's machine.
        /// </summary>
        public void SelectLevel(uint level)
        {
            Content.transform.DOMove(transform.position + MachinePosition((int)level), ScrollTime);
        }

        private static Vector3 MachinePosition(int level)
        {
            return new Vector3(-System.Math.Min(level / LevelsPerMachine, LastMachine) * MachineWidth, 0f, 0f);
        }
    }
}
