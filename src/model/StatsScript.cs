using UnityEngine;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// Running totals of the session, such as the coins that level-ups paid out.
    /// </summary>
    public class StatsScript : MonoBehaviour
    {
        public static StatsScript Instance;

        public int LevelUpBallanceChange;

        private void Awake()
        {
            Instance = this;
        }
    }
}
