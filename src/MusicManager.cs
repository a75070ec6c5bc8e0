/*
 * Keeps one AudioSource-backed music player alive across scenes. A copy arriving with a new scene
 * passes its m_musicTrack to the surviving instance and destroys itself.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public static MusicManager Instance;
    public AudioClip m_musicTrack;
    public AudioClip[] m_tracks;
    AudioSource m_audio;
    MusicMuteButton m_button;
    public static float m_volume = 0.25f;

    void Awake()
    {
        m_audio = GetComponent<AudioSource>();
        if (Instance)
        {
            Instance.ChangeMusic(m_musicTrack);
            DestroyImmediate(gameObject);
        }
        else
        {
            Instance = this;
            ChangeMusic(m_musicTrack);
            DontDestroyOnLoad(gameObject);
        }
    }

    public void PickNewSong(int song_)
    {
        ChangeMusic(m_tracks[song_]);
    }

    public void ChangeMusic(AudioClip track_, bool loop_ = true, float volume_ = -1)
    {
        // Playback restarts only when the clip changes, so the same track keeps playing across
        // scenes. loop_ is applied only in that case.
        if (track_ != m_audio.clip)
        {
            m_audio.clip = track_;
            m_audio.loop = loop_;
            m_audio.Play();
        }
        // -1 means use the shared static m_volume, which defaults to 0.25.
        if (volume_ == -1)
        {
            m_audio.volume = m_volume;
        } else
        {
            m_audio.volume = volume_;
        }
    }

    public void PauseMusic()
    {
        m_audio.Pause();
        // m_button stays null until SetButton is called.
        if (m_button)
        {
            m_button.ChangeSprite(true);
        }
    }

    public void ResumeMusic()
    {
        m_audio.UnPause();
        if (m_button)
        {
            m_button.ChangeSprite(false);
        }
    }

    public void StopMusic()
    {
        m_audio.Stop();
    }

    public void ToggleMusic()
    {
        m_audio.mute = !m_audio.mute;
        m_button.ChangeSprite(!m_audio.mute);
    }

    public void SetButton(MusicMuteButton button_)
    {
        m_button = button_;
        // Syncs the sprite to the current mute state at once, passing true when not muted.
        m_button.ChangeSprite(!m_audio.mute);
    }

    public void ChangePitch(float pitch_)
    {
        m_audio.pitch = pitch_;
    }
}
