/*
 * Drives one level from setup to result. Start reads the LevelInformation entry for
 * Globals.CurrentLevel, passes its rates to every Spawner and hides powerup buttons whose
 * PlayerPrefs key is still 0. BeginGame moves m_state from NOTSTARTED to GAME and starts
 * LevelCountdown. When the count runs out, EndGame(true) turns a GAME round into the SOOT bonus
 * round, whose length comes from the albedo score, and BeginSootCollection restarts the spawners
 * for it. A second winning EndGame, from SOOT, banks the soot, while EndGame(false) sets LOST;
 * m_state decides the countdown loop, AddSoot and which EndGame branch runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Start activates m_object when m_off is false. Winning the main round flips every entry, so
/// objects marked m_off are shown only for the ending.
/// </summary>
[System.Serializable]
public class TurnOffer
{
    public GameObject m_object;
    public bool m_off;
}

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake, and a later copy destroys its own GameObject. After a scene reload
    /// the old instance goes with its scene, and Unity's bool test on a destroyed object is false,
    /// so the new copy takes over.
    /// </summary>
    public static GameManager Instance;

    /// <summary>
    /// Starts at NOTSTARTED and is changed only by BeginGame and EndGame. It is hidden so the
    /// inspector cannot preset it.
    /// </summary>
    [HideInInspector]
    public GameState m_state = GameState.NOTSTARTED;

    /// <summary>
    /// Seconds that LevelCountdown counts down from. It starts as the level's m_time and is
    /// overwritten by a winning EndGame with the bonus round length.
    /// </summary>
    int m_levelTime = 0;
    public int m_sootCount = 0;
    public int m_totalSunCount = 0;
    public int m_reflectedSunCount = 0;

    /// <summary>
    /// Base seconds for the bonus round, scaled by m_albedoPercentage and m_bonusTime: 20 × 0.75 ×
    /// 1.5 = 22.5, which the int cast truncates to 22.
    /// </summary>
    public int m_sootTime = 0;
    /// <summary>
    /// Once the shown count is at or below this value, each remaining second rings the bell and
    /// retriggers the time animation. With 5 and a 30 second round, that happens at 5, 4, 3, 2 and
    /// 1.
    /// </summary>
    public int m_bellLimit;
    public int m_powerups;
    /// <summary>
    /// Copied from the level entry. 0 means nothing to unlock, and each of 7 to 10 also grants one
    /// powerup in CheckHowToPlay.
    /// </summary>
    public int m_howToPlayUnlock = 0;

    /// <summary>
    /// A fraction from 0 to 1, not a 0–100 value. It keeps its previous value when AlbedoPercentage
    /// finds no sunlight counted.
    /// </summary>
    public float m_albedoPercentage = 0;
    /// <summary>
    /// Multiplier from the level's m_bonus, applied to m_sootTime.
    /// </summary>
    public float m_bonusTime = 0;

    public GameObject m_loseScreen;
    public GameObject m_winScreen;
    public Text m_timeDisplay;
    public Text m_sootDisplay;
    public Button m_scientistButton;
    public Button m_vacuumButton;
    public Button m_blizzardButton;
    public Button m_solarPanelButton;
    public Fade m_blizzardPanel;
    public GameObject m_howToPlay;
    public GameObject m_epilogue;
    public GameObject m_menuButton;
    public GameObject m_labButton;
    public Text m_nextLevelButton;
    public GameObject m_ending;
    public GameObject m_ending1;
    public TypingSimulator m_endingText;
    public TypingSimulator m_endingText1;
    /// <summary>
    /// Filled in Start. BeginGame, EndGame and BeginSootCollection iterate it, so they rely on
    /// Start having run.
    /// </summary>
    Spawner[] m_spawners;

    /// <summary>
    /// Indexed by Globals.CurrentLevel, so it needs one entry per level.
    /// </summary>
    public GameObject[] m_levelArt;

    public Animator m_timeAnimator;
    public TurnOffer[] m_endOffers;

    /// <summary>
    /// Taken from the buttons in Start. GetComponent finds them even on buttons that Start then
    /// hides.
    /// </summary>
    CoolDown m_scientistCooldown;
    CoolDown m_vacuumCooldown;
    CoolDown m_blizzardCooldown;
    CoolDown m_solarPanelCooldown;

    HealthBar[] m_healthbars;
    Icecap[] m_icecaps;
    PauseManager m_pauseManager;
    Player m_player;

    void Awake()
    {
        if (Instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            Instance = this;
        }
        m_sootCount = 0;
    }

    void Start()
    {
        m_loseScreen.SetActive(false);
        m_winScreen.SetActive(false);

        foreach (TurnOffer offer in m_endOffers)
        {
            offer.m_object.SetActive(!offer.m_off);
        }

        m_scientistCooldown = m_scientistButton.GetComponent<CoolDown>();
        m_vacuumCooldown = m_vacuumButton.GetComponent<CoolDown>();
        m_blizzardCooldown = m_blizzardButton.GetComponent<CoolDown>();
        m_solarPanelCooldown = m_solarPanelButton.GetComponent<CoolDown>();

        // The index must lie within LevelData.m_levels (0 to 5), and the same index is used for
        // m_levelArt below.
        LevelInformation info = LevelData.ReturnLevelData(Globals.CurrentLevel);
        MusicManager.Instance.PickNewSong(info.m_song);
        m_pauseManager = FindObjectOfType<PauseManager>();
        m_spawners = FindObjectsOfType<Spawner>();
        foreach (Spawner spawner in m_spawners)
        {
            spawner.SetRates(info.m_snowChance, info.m_sootChance, info.m_sunChance);
        }
        m_levelTime = info.m_time;
        m_bonusTime = info.m_bonus;
        m_howToPlayUnlock = info.m_howToPlayUnlock;
        m_timeDisplay.text = "" + m_levelTime;
        m_levelArt[Globals.CurrentLevel].SetActive(true);
        m_icecaps = FindObjectsOfType<Icecap>();
        m_player = FindObjectOfType<Player>();

        // PlayerPrefs.GetInt returns 0 for a missing key, so a powerup button stays hidden until
        // its key has been set. BeginGame later enables it only when the value is exactly 1.
        if (PlayerPrefs.GetInt(Globals.Scientist) == 0)
        {
            m_scientistButton.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(Globals.Vacuum) == 0)
        {
            m_vacuumButton.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(Globals.Blizzard) == 0)
        {
            m_blizzardButton.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(Globals.SolarPanel) == 0)
        {
            m_solarPanelButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns true when it opened the how-to-play panel. The very first call ever (Credits key
    /// still 0) only shows the panel and sets that key, so a level's unlock is handled on a later
    /// call. Otherwise, an unlock not yet recorded under HowToPlayPref plus its number is granted
    /// and shown. For example, unlock 8 sets the SolarPanel key, shows that button, stores 1 under
    /// "howtoplay8" and opens page 7. Returns false when neither case applies.
    /// </summary>
    public bool CheckHowToPlay()
    {
        if (PlayerPrefs.GetInt(Globals.Credits) == 0)
        {
            m_howToPlay.SetActive(true);
            PlayerPrefs.SetInt(Globals.Credits, 1);
        } else if (m_howToPlayUnlock != 0 &&
            PlayerPrefs.GetInt(Globals.HowToPlayPref + m_howToPlayUnlock) == 0)
        {
            switch (m_howToPlayUnlock)
            {
                case 7:
                    PlayerPrefs.SetInt(Globals.Scientist, 1);
                    m_scientistButton.gameObject.SetActive(true);
                    break;
                case 8:
                    PlayerPrefs.SetInt(Globals.SolarPanel, 1);
                    m_solarPanelButton.gameObject.SetActive(true);
                    break;
                case 9:
                    PlayerPrefs.SetInt(Globals.Vacuum, 1);
                    m_vacuumButton.gameObject.SetActive(true);
                    break;
                case 10:
                    PlayerPrefs.SetInt(Globals.Blizzard, 1);
                    m_blizzardButton.gameObject.SetActive(true);
                    break;
            }
            PlayerPrefs.SetInt(Globals.HowToPlayPref + m_howToPlayUnlock, 1);
            m_howToPlay.SetActive(true);
            m_howToPlay.GetComponent<HowToPlay>().SetPage(m_howToPlayUnlock - 1);
        } else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Runs only from NOTSTARTED, so repeated calls cannot start a second countdown or restart the
    /// spawners.
    /// </summary>
    public void BeginGame()
    {
        if (m_state == GameState.NOTSTARTED)
        {
            m_state = GameState.GAME;
            foreach(Spawner spawner in m_spawners)
            {
                spawner.Begin();
            }

            if (PlayerPrefs.GetInt(Globals.Scientist) == 1)
                m_scientistButton.interactable = true;
            if (PlayerPrefs.GetInt(Globals.Vacuum) == 1)
                m_vacuumButton.interactable = true;
            if (PlayerPrefs.GetInt(Globals.Blizzard) == 1)
                m_blizzardButton.interactable = true;
            if (PlayerPrefs.GetInt(Globals.SolarPanel) == 1)
                m_solarPanelButton.interactable = true;
            StartCoroutine(LevelCountdown());
            m_player.SetMove(true);
        }
    }

    /// <summary>
    /// Shared wrap-up for both outcomes. It shows the timer, stops the spawners, deletes every
    /// Particulate in the scene and stops the time animation, then branches on won_ and m_state.
    /// </summary>
    public void EndGame(bool won_)
    {
        m_timeDisplay.enabled = true;
        foreach (Spawner spawner in m_spawners)
        {
            spawner.m_disable = true;
        }
        Particulate[] particulates = FindObjectsOfType<Particulate>();
        foreach (Particulate particle in particulates)
        {
            particle.Delete();
        }
        // Clearing a pending Begin first keeps a bell trigger set in the last seconds from
        // restarting the animation after Stop.
        m_timeAnimator.ResetTrigger("Begin");
        m_timeAnimator.SetTrigger("Stop");

        if (won_)
        {
            m_scientistButton.gameObject.SetActive(false);
            m_vacuumButton.gameObject.SetActive(false);
            m_blizzardButton.gameObject.SetActive(false);
            m_solarPanelButton.gameObject.SetActive(false);

            m_player.SetMove(false);
            m_player.ResetPosition();

            // Only a win from GAME starts the bonus round. A win in any other state, normally the
            // end of SOOT, takes the banking branch.
            if (m_state == GameState.GAME)
            {
                m_state = GameState.SOOT;
                MusicManager.Instance.PickNewSong(3);
                AlbedoPercentage();
                // Unlocks the next level by key: finishing level 0 writes 1 under "level1".
                PlayerPrefs.SetInt(Globals.LevelPref + (Globals.CurrentLevel + 1), 1);
                // With no sunlight counted, the albedo stays 0 and the bonus round is 0 seconds
                // long. LevelCountdown then ends it as soon as BeginSootCollection starts it.
                m_levelTime = (int)(m_sootTime * m_albedoPercentage * m_bonusTime);
                m_ending.SetActive(true);
                // m_text needs at least two entries, and both are replaced on each win.
                m_endingText.m_text[0] = "YEAH!! You kept your cool!\nFinal albedo score: " + 
                    m_reflectedSunCount + "/" + m_totalSunCount + " = " + m_albedoPercentage;
                m_endingText.m_text[1] = "BONUS ROUND: Collect soot samples.\nYou have " + m_levelTime + " seconds.";

                // Inverts the visibility that Start set, for the ending.
                foreach (TurnOffer offer in m_endOffers)
                {
                    offer.m_object.SetActive(offer.m_off);
                }
            } else
            {
                CurrencyCount.AddCurrency(m_sootCount);
                m_ending1.SetActive(true);
                m_endingText1.m_text[0] = "Great Job! Soot collected = " + m_sootCount + "\nDon’t forget to go to the science lab to analyze it!";
                // True only for the last table entry, index 5 with the six levels in LevelData.
                if (Globals.CurrentLevel + 1 == LevelData.m_levels.Length)
                {
                    // Only the first time the final level is finished are the lab and menu buttons
                    // hidden. The Continue label is set every time.
                    if (Globals.FirstEpilogue)
                    {
                        m_labButton.SetActive(false);
                        m_menuButton.SetActive(false);
                        Globals.FirstEpilogue = false;
                    }
                    m_nextLevelButton.text = "Continue";
                }
            }
        } else
        {
            // LOST is outside GAME and SOOT, so a running LevelCountdown stops at its next check
            // and does not call EndGame(true).
            FindObjectOfType<Player>().gameObject.SetActive(false);
            m_state = GameState.LOST;
            MusicManager.Instance.PickNewSong(2);
            m_loseScreen.SetActive(true);
        }
    }

    /// <summary>
    /// Reopens the spawners that EndGame disabled, with rates 0, 1, 0 so only soot appears, then
    /// counts down the m_levelTime that EndGame computed. AddSoot counts pickups only while m_state
    /// is SOOT.
    /// </summary>
    public void BeginSootCollection()
    {
        foreach(Spawner spawner in m_spawners)
        {
            spawner.m_disable = false;
            spawner.SetRates(0, 1, 0);
            spawner.Begin();
        }
        StartCoroutine(LevelCountdown());
        m_player.SetMove(true);
    }

    /// <summary>
    /// Shows m_levelTime down to 1, one value per second, then shows 0 and calls EndGame(true). The
    /// state is checked before each second and again after the loop, so a change to LOST ends it
    /// without a win. WaitForSeconds uses scaled time, so a pause with timeScale 0 freezes the
    /// count. A value of 0 skips the loop and ends the round at once.
    /// </summary>
    IEnumerator LevelCountdown()
    {
        for(int i = m_levelTime; i > 0 && (m_state == GameState.GAME || m_state == GameState.SOOT); i--)
        {
            m_timeDisplay.text = "" + i;
            if (i <= m_bellLimit)
            {
                m_timeAnimator.enabled = true;
                m_timeAnimator.ResetTrigger("Stop");
                m_timeAnimator.SetTrigger("Begin");
                SoundManager.Instance.PlaySound(SoundManager.Instance.churchbell, true, 1f);
            }
            yield return new WaitForSeconds(1f);
        }
        if (m_state == GameState.GAME || m_state == GameState.SOOT)
        {
            SoundManager.Instance.PlaySound(SoundManager.Instance.dingding, true, 1f);
            m_timeDisplay.text = "0";
            EndGame(true);
        }
    }

    /// <summary>
    /// Past the last level (index equal to the table length), the shop is opened and the epilogue
    /// shown. Otherwise the same scene is reloaded, and Start reads the new Globals.CurrentLevel.
    /// </summary>
    public void SetNextLevel()
    {
        Globals.CurrentLevel++;
        if (Globals.CurrentLevel == LevelData.m_levels.Length)
        {
            FindObjectOfType<SetShop>().SetShopOpen(true);
            m_epilogue.SetActive(true);
        } else
        {
            FindObjectOfType<LevelManager>().RestartLevel();
        }
    }

    /// <summary>
    /// Ignored outside SOOT, so soot caught in the main round adds nothing.
    /// </summary>
    public void AddSoot()
    {
        if (m_state == GameState.SOOT)
        {
            m_sootCount++;
            SetUISoot();
        }
    }

    public void SetUISoot()
    {
        m_sootDisplay.text = "" + m_sootCount;
    }

    /// <summary>
    /// Each sunlight adds to the total, and reflected ones also add to m_reflectedSunCount; the two
    /// counts form the albedo ratio.
    /// </summary>
    public void AddSun(bool reflected_)
    {
        m_totalSunCount++;
        if (reflected_)
        {
            m_reflectedSunCount++;
        }
    }

    public void AlbedoPercentage() 
    {
        // Reflected share rounded to two places: 3 of 4 gives 0.75. With no sunlight counted, it
        // stays 0.
        if (m_totalSunCount > 0)
            m_albedoPercentage = (float)System.Math.Round((float)m_reflectedSunCount / m_totalSunCount, 2);
    }

    /// <summary>
    /// Codes follow StartCooldown: 0 scientist, 1 vacuum, 2 solar panel, 3 blizzard. The cooldown
    /// starts and the game unpauses before the effect. Code 1 applies to every icecap, 3 clears
    /// sunlight and loose soot and runs the blizzard, and any other code goes to one random free
    /// icecap.
    /// </summary>
    public void Powerup(int power_)
    {
        StartCooldown(power_);
        switch (power_)
        {
            case 1:
                foreach (Icecap icecap in m_icecaps)
                {
                    icecap.SetPowerup(1);
                }
                break;
            case 3:
                m_blizzardPanel.FadeIn();
                Particulate[] particulates = FindObjectsOfType<Particulate>();
                foreach (Particulate particle in particulates)
                {
                    // Soot resting on an icecap (m_icecap set) is kept. Only sunlight and soot
                    // that is not on an icecap is removed.
                    if (particle.m_type == PieceType.Sunlight || 
                        (particle.GetComponent<Soot>() && particle.GetComponent<Soot>().m_icecap == null))
                    {
                        particle.Delete();
                    }
                }
                foreach (Spawner spawner in m_spawners)
                {
                    spawner.Blizzard();
                }
                // Invoke calls the method by name after Spawner.m_blizzardTime seconds of scaled
                // time, so renaming FadeBlizzardOut breaks this call.
                Invoke("FadeBlizzardOut", Spawner.m_blizzardTime);
                break;
            default:
                // Draws icecaps at random, dropping any that has a scientist or panel, until a
                // free one is found. If none is free, nothing is placed, although the cooldown has
                // already started.
                System.Collections.Generic.List<Icecap> icecaps = new System.Collections.Generic.List<Icecap>();
                foreach (Icecap icecap in m_icecaps)
                {
                    icecaps.Add(icecap);
                }
                while(icecaps.Count != 0)
                {
                    int index = Random.Range(0, icecaps.Count);
                    if (!icecaps[index].m_hasScientist && !icecaps[index].m_hasPanel)
                    {
                        icecaps[index].SetPowerup(power_);
                        break;
                    } else
                    {
                        icecaps.RemoveAt(index);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Index 0 is scientist, 1 vacuum, 2 solar panel and 3 blizzard, whatever the case order. Other
    /// values start no cooldown, but the pause is still lifted by setting timeScale back to 1.
    /// </summary>
    public void StartCooldown(int index_)
    {
        switch (index_)
        {
            case 0:
                m_scientistCooldown.BeginCooldown();
                break;
            case 1:
                m_vacuumCooldown.BeginCooldown();
                break;
            case 3:
                m_blizzardCooldown.BeginCooldown();
                break;
            case 2:
                m_solarPanelCooldown.BeginCooldown();
                break;
        }
        m_pauseManager.SetPause(false);
    }

    /// <summary>
    /// Target of the Invoke in Powerup.
    /// </summary>
    public void FadeBlizzardOut()
    {
        m_blizzardPanel.FadeOut();
    }
}
