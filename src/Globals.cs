/*
 * Static values that persist across scene loads: the current level index, one-off flags and the
 * PlayerPrefs key strings. LevelPref and HowToPlayPref get a number appended, as in "level1".
 */
using UnityEngine;

public class Globals : MonoBehaviour
{
    public static int   CurrentLevel = 0;
    public static bool  FirstTime    = true;
    public static bool  FirstEpilogue = true;
    public static int   StartShop    = 0;
    public static string LevelPref   = "level";
    public static string SciencePref = "science";
    public static string HowToPlayPref = "howtoplay";
    public static string Money       = "money";
    public static string Credits     = "credits";
    public static string Scientist = "scientist";
    public static string Vacuum = "vacuum";
    public static string Blizzard = "blizzard";
    public static string SolarPanel = "solarpanel";
    public const int HowToPlayCount  = 6;
    
}
