/*
 * Holds the fixed table of six levels that GameManager.Start reads by Globals.CurrentLevel. Its
 * length also marks the final level in EndGame and SetNextLevel.
 */
using UnityEngine;

public class LevelData : MonoBehaviour
{
    public static LevelInformation[] m_levels = new LevelInformation[]
    {
        new LevelInformation(0.4f, 0.3f, 0.3f, 30, 1, 1, 0, "Train"),
        new LevelInformation(0.3f, 0.4f, 0.3f, 45, 1.5f, 1, 7, "Ship"),
        new LevelInformation(0.25f, 0.5f, 0.25f, 60, 2, 0, 8, "Onshore Oil Rig"),
        new LevelInformation(0.2f, 0.55f, 0.25f, 75, 2.5f, 0, 9, "Offshore Oil Rig"),
        new LevelInformation(0.15f, 0.65f, 0.2f, 90, 3, 1, 10, "Forest Fire"),
        new LevelInformation(0, 0.6f, 0.4f, 120, 4, 0, 0, "Oil Rig Accident")
    };
    /// <summary>
    /// No bounds check: an index outside 0 to 5 throws IndexOutOfRangeException. The shared
    /// instance is returned, not a copy.
    /// </summary>
    public static LevelInformation ReturnLevelData(int level_)
    {
        return m_levels[level_];
    }
}

[System.Serializable]
public class LevelInformation
{
    public float m_snowChance;
    public float m_sootChance;
    public float m_sunChance;
    public int m_time;
    public float m_bonus;
    public int m_song;
    public string m_title;
    public int m_howToPlayUnlock;

    /// <summary>
    /// Parameter order differs from field order, since the unlock comes before the title. The
    /// "Ship" entry reads snow 0.3, soot 0.4, sun 0.3, 45 seconds, bonus 1.5, song 1, unlock 7.
    /// </summary>
    public LevelInformation(float snowChance_, float sootChance_, float sunChance_, int time_, float bonus_, int song_, int howToPlayUnlock_, string title_)
    {
        m_snowChance    = snowChance_;
        m_sootChance    = sootChance_;
        m_sunChance     = sunChance_;
        m_time          = time_;
        m_bonus         = bonus_;
        m_song          = song_;
        m_howToPlayUnlock = howToPlayUnlock_;
        m_title         = title_;
    }
}
