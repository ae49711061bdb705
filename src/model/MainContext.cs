using UnityEngine;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// The game's root: holds the analytics service and opens the lobby when the game starts.
    /// </summary>
    public class MainContext : MonoBehaviour
    {
        public static MainContext Instance;

        public GoogleAnalyticsV3 GoogleAnalyticsV3;

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            ScreenHolder.Instance.ShowScreen("StartScreen");
        }
    }
}
