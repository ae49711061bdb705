/*
 * Decides when the rate-us popup may show. The popup needs 300 s of scaled game time to pass, no
 * earlier rating, fewer than four persisted dismissals and fewer than two showings in this
 * session.
 */
using UnityEngine;
using Assets.Main.src.app.model;
using Assets.External_Assets.Utils;

namespace Assets.Main.src.app.components
{
    public class RateUsController : MonoBehaviour
    {
        public static RateUsController Instance;

        private int _currentSessionShowCount = 0;

        private float _rateSessionTime = 300.0f;

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            _rateSessionTime = 300.0f;
        }

        public void RateClicked()
        {
            GameModel.Instance._GameState.RateUsDialogRated = true;
            GameModel.Instance.Save();
        }

        public void LaterClicked()
        {
            _rateSessionTime = 300.0f;
            // Later only restarts the timer and counts toward the per-session limit. Nothing is
            // saved, so the count resets next session.
            _currentSessionShowCount++;
        }

        public void NeverClicked()
        {
            // Never counts toward the persisted limit of four and also toward the session limit.
            // After four such answers across sessions, IsReady stays false.
            GameModel.Instance._GameState.RateUsDialogShowCount++;
            _rateSessionTime = 300.0f;
            _currentSessionShowCount++;
            GameModel.Instance.Save();
        }

        public bool IsReady()
        {
            // With both counts at zero, the popup can appear at 300 s. After a Later it can appear
            // again 300 s later, and then no more this session.
            if ((_rateSessionTime <= 0) && (!GameModel.Instance._GameState.RateUsDialogRated) && (GameModel.Instance._GameState.RateUsDialogShowCount < 4) && (_currentSessionShowCount < 2))
            {
                return true;
            }
            return false;
        }

        public bool TryShowRateDialog()
        {
            if (IsReady())
            {
                ScreenHolder.Instance.ShowScreen("RateUsPopup");
                return true;
            }
            return false;
        }

        private void Update()
        {
            if (_rateSessionTime > 0)
            {
                _rateSessionTime -= Time.deltaTime;
            }
        }

    }
}
