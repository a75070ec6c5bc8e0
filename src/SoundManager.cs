/*
 * Plays sound effects through one AudioSource on a single object that persists across scenes. Each
 * Sound limits how many copies of it may overlap and lowers volume as copies stack. Mute state
 * lives on the AudioSource and is mirrored onto a SoundMuteButton sprite.
 */
using UnityEngine;

// Inclusion of new namespaces
using System.Collections;


[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    // Single shared instance of this class
    public static SoundManager Instance; 

    public Sound sizzle;
    public Sound purchase;
    public Sound click;
    public Sound churchbell;
    public Sound error;
    public Sound tick;
    public Sound dingding;

    // Declaration of variables
    public AudioSource m_audio;

    /// <summary>
    /// A Sound that has reached this many overlapping plays is skipped.
    /// </summary>
    [Header("Max number allowed of same sounds playing together")]
    public int maxSimultaneousSounds = 7;

    public delegate void OnMuteStatusChanged(bool isMuted);
    /// <summary>
    /// Listeners are called by ToggleMute.
    /// </summary>
    public static event OnMuteStatusChanged MuteStatusChanged;


    /// <summary>
    /// Found in Awake and replaced whenever a SoundMuteButton registers through SetButton.
    /// </summary>
    public SoundMuteButton m_muteButton;


    /////////////////////////////////////////
    //  Class to play sounds
    /////////////////////////////////////////
    [System.Serializable]
    public class Sound
    {
        public AudioClip clip;
        /// <summary>
        /// simultaneousPlayCount counts the plays of this Sound still inside their overlap window.
        /// </summary>
        [HideInInspector]
        public int simultaneousPlayCount = 0;
        
        public Sound(AudioClip clip_, int simultaneousPlayCount_ = 0)
        {
            clip = clip_;
            simultaneousPlayCount = simultaneousPlayCount_;
        }
    }




    // Called once at the beginning
    void Awake()
    {

        if (Instance) 
        {
            // A second SoundManager, for example from reloading the first scene, is removed at
            // once and the existing one is kept.
            DestroyImmediate(gameObject);
        } 
        else 
        {
            Instance = this;
            // Don't destroy it unless you create a specific event
            DontDestroyOnLoad(gameObject);
            // If you use AudioSource
            m_audio = GetComponent<AudioSource>();
        }

        m_muteButton = FindObjectOfType<SoundMuteButton>();
    }


    /// <summary>
    /// Lets UI events pick a sound by name. Only "tick", "click" and "error" play anything.
    /// </summary>
    public void FindSound(string sound_)
    {
        switch (sound_)
        {
            case "tick":
                PlaySound(tick);
                break;
            case "click":
                PlaySound(click);
                break;
            case "error":
                PlaySound(error);
                break;
        }
    }


    /////////////////////////////////////////
    //  Use this method to play a single clip
    /////////////////////////////////////////
    public void PlayClip(AudioClip audioClip_, int simultaneous_ = 0)
    {
        // A new Sound is built on every call, so its counter starts at simultaneous_ and is not
        // shared with other calls. A value at or above maxSimultaneousSounds means nothing plays.
        PlaySound(new Sound(audioClip_, simultaneous_));
    }


    /////////////////////////////////////////
    //  This is the main method to call the sound
    /////////////////////////////////////////
    public void PlaySound(Sound sound, bool autoScaleVolume = true, float maxVolumeScale = 1.0f)
    {
        StartCoroutine(CRPlaySound(sound, autoScaleVolume, maxVolumeScale));
    }



    /////////////////////////////////////////
    //  A Coroutine to allow multiple sounds to be played at the same time
    /////////////////////////////////////////
    IEnumerator CRPlaySound(Sound sound, bool autoScaleVolume = true, float maxVolumeScale = 1.0f)
    {
        // At the limit the request is dropped, not queued.
        if (sound.simultaneousPlayCount >= maxSimultaneousSounds)
            yield break;

        sound.simultaneousPlayCount++;

        float vol = maxVolumeScale;

        // After the increment the count is at least 1, so only autoScaleVolume decides. The third
        // overlapping copy plays at one third of maxVolumeScale.
        if (autoScaleVolume && sound.simultaneousPlayCount > 0)
        {
            vol /= sound.simultaneousPlayCount;
        }

        m_audio.PlayOneShot(sound.clip, vol);

        // The slot is freed after 70% of the clip length, so the clip's tail can overlap newer
        // plays beyond the limit.
        yield return new WaitForSeconds(sound.clip.length * 0.7f);

        sound.simultaneousPlayCount--;
    }


    public bool IsMuted()
    {
        return m_audio.mute;
    }


    /// <summary>
    /// Listeners receive the mute state before the toggle: true when muted sound is being turned
    /// back on.
    /// </summary>
    public void ToggleMute()
    {
        bool isMuted = IsMuted();
        if (isMuted)
        {
            if(MuteStatusChanged != null)
            {
                MuteStatusChanged(true);
            }
        }
        else
        {
            if (MuteStatusChanged != null)
            {
                MuteStatusChanged(false);
            }
        }

        SetMute(!isMuted);
    }


    void SetMute(bool mute_)
    {
        m_audio.mute = mute_;
        if (m_muteButton != null)
        {
            // The button shows its "on" sprite when sound is not muted.
            m_muteButton.ChangeSprite(!mute_);
        }
    }

    public void SetButton(SoundMuteButton button_)
    {
        m_muteButton = button_;
        // A newly registered button is synced to the current mute state at once.
        m_muteButton.ChangeSprite(!m_audio.mute);
    }
}
