/*
 * Tests the menu scene by tapping named UI objects through the Scene base class. Tap asserts that
 * each click reports "tapped <name>". Text, Get and LastSound then read labels, components and the
 * last one-shot sound. Game state lives in statics, PlayerPrefs and singletons, so every test
 * relies on the base constructor's reset and its fresh save file. Calling Play.Start(saves) again
 * restarts on that same file, which checks what persists.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void LevelSelectLocksAllButTheFirstUntilUnlocked()
    {
        Tap("Play");
        Assert.Equal("Train", Get<Level>("Level1").m_title.text);
        Level ship = Get<Level>("Level2");
        Assert.False(ship.m_title.enabled);
        Assert.True(ship.m_lock.enabled);
        // Play.Click returns a message instead of failing, so a locked level is detected by its
        // text rather than by "tapped Level2".
        Assert.Equal("Level2 can't be tapped", Play.Click("Level2"));
        Tap("UnlockAll");
        Assert.True(Get<Level>("Level3").m_title.enabled);
        Tap("Level3");
        // The level index is zero-based here: Level3 sets CurrentLevel to 2.
        Assert.Equal(2, Globals.CurrentLevel);
        Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShopSellsFactsForCoinsAndKeepsThem()
    {
        Tap("Lab");
        Assert.Equal("Soot", Text("Category"));
        Assert.Equal("1 of 5", Text("Page"));
        Assert.Null(Play.Find("Previous"));
        // With no coins yet, buying plays the error sound and fades the warning in.
        Tap("Item0");
        Assert.Equal("error", LastSound);
        Assert.True(Get<Animator>("Warning").GetBool("Faded"));
        Assert.Equal("Cost: 10", Get<ShopItem>("Item0").GetComponentInChildren<Text>().text);

        // FreeCoins adds 100 coins, and four Next taps move from page 1 to page 5.
        Tap("FreeCoins", "Next", "Next", "Next", "Next");
        Assert.Equal("Offshore Drilling", Text("Category"));
        Assert.Equal("5 of 5", Text("Page"));
        Assert.Null(Play.Find("Next"));
        Tap("Item19");
        // Item19 costs 10, so 100 - 10 leaves 90.
        Assert.Equal("90", Text("Coins"));
        Assert.Equal("purchase", LastSound);
        Assert.Equal("Offshore Drilling", Text("FactTitle"));
        Assert.EndsWith("<color=#999999ff>Deepwater Horizon Response. “Gas Burning” Flickr. Web. (CC BY-ND 2.0)</color>", Text("FactText"));
        Tap("Close");
        Assert.Null(Play.Find("FactTitle"));
        // Reopening a bought item shows its fact again without charging, so the coins stay at 90.
        Tap("Item19");
        Assert.Equal("90", Text("Coins"));
        Assert.NotNull(Play.Find("FactTitle"));

        // After the restart, the bought item's label shows its title instead of its cost.
        Play.Start(saves);
        Tap("Lab", "Next", "Next", "Next", "Next");
        Assert.Equal("90", Text("Coins"));
        Assert.Equal("Offshore Drilling", Get<ShopItem>("Item19").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void MenuOpensOnTheShopOnceWhenAskedTo()
    {
        Globals.StartShop = 1;
        Play.Start(saves);
        // A short wait lets the shop open itself.
        Play.Wait(0.1f);
        Assert.Equal("Soot", Text("Category"));
        Assert.Null(Play.Find("Play"));
        // The second start shows the plain menu, so StartShop takes effect only once.
        Play.Start(saves);
        Assert.Null(Play.Find("Category"));
    }

    [Fact]
    public void GuidePagesThroughAndWraps()
    {
        Tap("Guide");
        Assert.Equal("1 of 6", Text("Count"));
        Assert.True(Get<Text>("TapToContinue").enabled);
        // Five taps move from page 1 to page 6, and one more tap wraps back to page 1.
        Tap("Tap", "Tap", "Tap", "Tap", "Tap");
        Assert.Equal("6 of 6", Text("Count"));
        Assert.NotNull(Play.Find("Done"));
        Tap("Tap");
        Assert.Equal("1 of 6", Text("Count"));
        Assert.NotNull(Play.Find("Page1"));

        // This pref adds a seventh guide page.
        PlayerPrefs.SetInt("howtoplay7", 1);
        Tap("Done", "Guide", "Tap", "Tap", "Tap", "Tap", "Tap", "Tap");
        Assert.Equal("7 of 7", Text("Count"));
        Assert.Equal("scientist", Get<Image>("Page7").sprite.name);
        Tap("Done");
        Assert.Null(Play.Find("HowToPlay"));
    }

    [Fact]
    public void MusicAndSoundMuteWithTheirSprites()
    {
        AudioSource music = MusicManager.Instance.GetComponent<AudioSource>();
        Assert.Equal("menu song", music.clip.name);
        Assert.True(music.isPlaying);
        Tap("Music");
        Assert.True(music.mute);
        Assert.Equal("music off", Get<Image>("Music").sprite.name);
        // Music toggles back on, while Sound mutes the sound manager independently.
        Tap("Music", "Sound");
        Assert.False(music.mute);
        Assert.Equal("music on", Get<Image>("Music").sprite.name);
        Assert.True(SoundManager.Instance.IsMuted());
        Assert.Equal("sound off", Get<Image>("Sound").sprite.name);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Tap("Facebook", "Twitter", "Website", "Rate", "MoreGames", "EcoTrivia", "LifeOfPika");
        ExternalLinks links = Object.FindObjectOfType<ExternalLinks>();
        // The urls list fills through the Engine.urlOpened hook set in the base constructor.
        Assert.Equal(new[] { "https://facebook.com/", "https://twitter.com/", "https://wikipedia.com/", links.m_apps[^1].m_android,
            links.m_apps[0].m_android, links.m_apps[6].m_android }, urls);
        AppData.m_links = null;
        // With the links cleared and the platform set to iPhone, Natcap opens the iOS link of
        // m_apps[5].
        Application.platform = RuntimePlatform.IPhonePlayer;
        Tap("Natcap");
        Assert.Equal(links.m_apps[5].m_ios, urls[^1]);
        Assert.Equal("EcoTrivia icon", Get<Image>("EcoTrivia").sprite.name);
    }

    [Fact]
    public void CreditsRollUpAndStartOver()
    {
        Tap("Credits");
        RectTransform roll = Get<RectTransform>("Roll");
        Play.Wait(1);
        // After one second the roll sits at 155, and it climbs lower afterwards.
        Assert.Equal(155, roll.anchoredPosition.y);
        Play.Wait(9);
        Assert.True(roll.anchoredPosition.y < 155);
        Tap("Back");
        // Back resets the roll to 0.
        Assert.Equal(0, roll.anchoredPosition.y);
    }

    [Fact]
    public void FreeCoinsPurchasesAndClearData()
    {
        Tap("Lab", "FreeCoins");
        Assert.Equal("100", Text("Coins"));
        Tap("FreeCoins");
        // Each FreeCoins tap adds 100.
        Assert.Equal("200", Text("Coins"));
        Tap("Item0", "Back");
        // The purchase saves science0 and shows a badge on the menu.
        Assert.Equal(1, PlayerPrefs.GetInt("science0"));
        Assert.NotNull(Play.Find("LabBadge"));
        Tap("Play", "UnlockAll", "Back", "ClearData");
        Assert.True(new[] { "money", "Shop0", "science0", "level1" }.All(k => PlayerPrefs.GetInt(k) == 0));
    }
}
