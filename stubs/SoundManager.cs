// Stand-in for the sound manager, the game's audio device: it plays nothing and logs what would be
// heard, a sound effect unless effects are muted, the music and its volume.
using UnityEngine;

public static class SoundManager
{
    private static bool _sfxMuted;
    private static bool _musicMuted;

    public static void PlaySFX(AudioClip clip)
    {
        if (!_sfxMuted)
        {
            Debug.Log("SoundManager: sfx " + clip.name);
        }
    }

    public static void Play(AudioClip clip, bool loop)
    {
        Debug.Log("SoundManager: music " + clip.name + (_musicMuted ? " (muted)" : ""));
    }

    public static void SetVolumeMusic(float volume)
    {
        Debug.Log("SoundManager: music volume " + volume.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public static void MuteSFX(bool mute)
    {
        _sfxMuted = mute;
        Debug.Log("SoundManager: sfx muted " + mute);
    }

    public static void MuteMusic(bool mute)
    {
        _musicMuted = mute;
        Debug.Log("SoundManager: music muted " + mute);
    }
}
