/*
 * Keeps the game's clips and applies the saved sound and music switches to SoundManager, once at
 * Awake and again whenever a setter stores a new value, saves the state and mutes or unmutes that
 * channel. Awake reads GameModel.Instance, so GameModel must wake first.
 */
using UnityEngine;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// The game's clips, and the saved sound and music switches, applied to the sound manager.
    /// </summary>
    public class SoundModel : MonoBehaviour
    {
        public static SoundModel Instance;

        public AudioClip ButtonClick;
        public AudioClip CoinsPick;
        public AudioClip LevelUpFanfare;
        public AudioClip LuckyLuckSoundtrack;
        public AudioClip Soundtrack1;
        public AudioClip Soundtrack2;

        private void Awake()
        {
            Instance = this;
            // A switch that is on means not muted, hence the negation.
            SoundManager.MuteSFX(!GameModel.Instance._GameState.IsSoundEnabled);
            SoundManager.MuteMusic(!GameModel.Instance._GameState.IsMusicEnabled);
        }

        public void SetIsSoundEnabled(bool enabled)
        {
            GameModel.Instance._GameState.IsSoundEnabled = enabled;
            // Saved at once, so the choice holds after a restart.
            GameModel.Instance.Save();
            SoundManager.MuteSFX(!enabled);
        }

        public void SetIsMusicEnabled(bool enabled)
        {
            GameModel.Instance._GameState.IsMusicEnabled = enabled;
            GameModel.Instance.Save();
            SoundManager.MuteMusic(!enabled);
        }
    }
}
