// The two scenes, built in code as shared/SCENES.md lists them, with the inspector's values and
// the buttons' wiring. Art is a blank sprite with a name, sound a named clip.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static LevelManager levelManager;
    static GameObject guide;
    static Button done;

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    static Text Label(string name, GameObject parent = null, string text = "")
    {
        Text label = Add<Text>(Make(name, parent));
        label.text = text;
        return label;
    }

    static Button MakeButton(string name, GameObject parent, params UnityAction[] calls)
    {
        Button button = Add<Button>(Make(name, parent));
        Array.ForEach(calls, button.onClick.AddListener);
        return button;
    }

    static UnityAction Turn(GameObject go, bool on) => () => go.SetActive(on);

    static void ClickSound(Button button)
    {
        ButtonSFX sfx = Add<ButtonSFX>(button.gameObject);
        button.onClick.AddListener(() => sfx.PlaySound("click"));
    }

    static AudioClip Clip(string name) => new AudioClip(name, 1);

    /// <summary>What both scenes hold: camera, music, sounds, level manager and the guide.</summary>
    static void Common(string song)
    {
        Add<Camera>(Make("Main Camera")).transform.position = new Vector3(0, 0, -10);
        GameObject musicObject = Make("MusicManager");
        Add<AudioSource>(musicObject);
        MusicManager music = Add<MusicManager>(musicObject);
        music.m_musicTrack = Clip(song);
        music.m_tracks = new[] { "level song A", "level song B", "lost song", "soot song" }.Select(Clip).ToArray();
        SoundManager sounds = Add<SoundManager>(Make("SoundManager"));
        sounds.sizzle = new SoundManager.Sound(Clip("sizzle"));
        sounds.purchase = new SoundManager.Sound(Clip("purchase"));
        sounds.click = new SoundManager.Sound(Clip("click"));
        sounds.churchbell = new SoundManager.Sound(Clip("churchbell"));
        sounds.error = new SoundManager.Sound(Clip("error"));
        sounds.tick = new SoundManager.Sound(Clip("tick"));
        sounds.dingding = new SoundManager.Sound(Clip("dingding"));
        levelManager = Add<LevelManager>(Make("LevelManager"));

        guide = Make("HowToPlay", null, false);
        HowToPlay howToPlay = Add<HowToPlay>(guide);
        string[] art = { "guide 1", "guide 2", "guide 3", "guide 4", "guide 5", "guide 6", "scientist", "solar panel", "vacuum", "blizzard" };
        howToPlay.m_images = Enumerable.Range(0, 10).Select(i =>
        {
            GameObject page = Make("Page" + (i + 1), guide);
            Add<Image>(page).sprite = new Sprite(art[i]);
            return new HowToPlay.HowToPlayScreen { m_image = page };
        }).ToArray();
        howToPlay.m_tapToContinue = Label("TapToContinue", guide, "Tap to continue");
        Text count = Label("Count", guide);
        howToPlay.m_count = Add<PageCount>(count.gameObject);
        howToPlay.m_count.m_text = count;
        MakeButton("Tap", guide, howToPlay.Tap);
        done = MakeButton("Done", guide, Turn(guide, false));
        howToPlay.m_endButton = done.gameObject;
    }

    public static void Menu()
    {
        Common("menu song");
        ExternalLinks links = Add<ExternalLinks>(Make("ExternalLinks"));
        EarthGameTitle[] titles = Enum.GetValues<EarthGameTitle>();
        links.m_game = titles[^1];
        links.m_apps = titles.Select(t => new EarthGame
        {
            m_game = t,
            m_title = t.ToString(),
            m_android = "https://play.example.com/store/apps/" + t,
            m_ios = "https://apps.example.com/app/" + t,
            m_icon = new Sprite(t + " icon"),
        }).ToArray();
        SetShop setShop = Add<SetShop>(Make("SetShop"));
        setShop.m_attemptOpen = true;
        ClearData clearData = Add<ClearData>(Make("ClearData"));
        CoinCheat coinCheat = Add<CoinCheat>(Make("CoinCheat"));

        GameObject menu = Make("Menu");
        GameObject levels = Make("LevelSelect", null, false);
        GameObject shop = Make("Shop", null, false);
        GameObject credits = Make("Credits", null, false);
        GameObject moreGames = Make("MoreGames", null, false);
        setShop.m_menu = menu;
        setShop.m_shop = shop;

        MakeButton("Play", menu, Turn(menu, false), Turn(levels, true));
        MakeButton("Lab", menu, setShop.OpenShop);
        MakeButton("Guide", menu, Turn(guide, true));
        MakeButton("Credits", menu, Turn(credits, true));
        foreach (FollowButton.Website site in Enum.GetValues<FollowButton.Website>())
        {
            Button button = MakeButton(site.ToString(), menu);
            FollowButton follow = Add<FollowButton>(button.gameObject);
            follow.m_webpage = site;
            button.onClick.AddListener(follow.OpenPage);
        }
        MakeButton("Rate", menu, links.RateApp);
        MakeButton("MoreGames", menu, Turn(menu, false), Turn(moreGames, true));
        Button music = MakeButton("Music", menu);
        ButtonSpriteToggle musicToggle = Toggle(music, "music");
        MusicMuteButton musicMute = Add<MusicMuteButton>(music.gameObject);
        musicMute.m_spriteToggle = musicToggle;
        music.onClick.AddListener(musicMute.ToggleMute);
        Button sound = MakeButton("Sound", menu);
        ButtonSpriteToggle soundToggle = Toggle(sound, "sound");
        SoundMuteButton soundMute = Add<SoundMuteButton>(sound.gameObject);
        soundMute.m_spriteToggle = soundToggle;
        sound.onClick.AddListener(soundMute.ToggleMute);
        sound.onClick.AddListener(soundMute.PlayIfOn);
        MakeButton("ClearData", menu, clearData.ClearAllData);
        Text badge = Label("LabBadge", menu, "New fact unlocked");
        CheckUnlocked check = Add<CheckUnlocked>(menu);
        check.m_pref = "science0";
        check.m_turnOnIfFound = new[] { badge.gameObject };
        check.m_turnOffIfFound = new GameObject[0];

        LevelSelect levelSelect = Add<LevelSelect>(levels);
        levelSelect.m_levels = Enumerable.Range(1, 6).Select(i =>
        {
            Button button = MakeButton("Level" + i, levels);
            Add<Image>(button.gameObject).sprite = new Sprite("level");
            Level level = Add<Level>(button.gameObject);
            level.m_alwaysUnlocked = i == 1;
            level.m_title = Label("Title", button.gameObject);
            level.m_lock = Add<Image>(Make("Lock", button.gameObject));
            level.m_lock.sprite = new Sprite("lock");
            button.onClick.AddListener(level.SetLevel);
            button.onClick.AddListener(() => levelManager.EnterLevel("Game"));
            return level;
        }).ToArray();
        MakeButton("UnlockAll", levels, levelSelect.UnlockAllLevels);
        ClickSound(MakeButton("Back", levels, Turn(levels, false), Turn(menu, true)));

        Shop(shop, menu, coinCheat);

        Text roll = Label("Roll", credits, "Credits: art, code, music and science by the game's makers.");
        AutoScroll scroll = Add<AutoScroll>(roll.gameObject);
        scroll.m_scrollSpeed = 5;
        scroll.m_maxHeight = 1500;
        MakeButton("Back", credits, Turn(credits, false));

        foreach (EarthGameTitle title in titles.Where(t => t != links.m_game))
        {
            Button button = MakeButton(title.ToString(), moreGames);
            Add<Image>(button.gameObject);
            AppData app = Add<AppData>(button.gameObject);
            app.m_game = title;
            Label("Text", button.gameObject);
            button.onClick.AddListener(app.OpenAppPage);
        }
        MakeButton("Back", moreGames, Turn(moreGames, false), Turn(menu, true));
    }

    static ButtonSpriteToggle Toggle(Button button, string what)
    {
        Add<Image>(button.gameObject);
        ButtonSpriteToggle toggle = Add<ButtonSpriteToggle>(button.gameObject);
        toggle.m_onSprite = new Sprite(what + " on");
        toggle.m_offSprite = new Sprite(what + " off");
        return toggle;
    }

    static void Shop(GameObject shop, GameObject menu, CoinCheat coinCheat)
    {
        ShopInventory inventory = Add<ShopInventory>(shop);
        string[] categories = { "Soot", "Shipping", "Forest Fires", "Gas Flaring", "Offshore Drilling" };
        int[] first = { 0, 5, 10, 14, 19, 23 };
        inventory.m_group = categories.Select((category, page) => new ButtonGroup
        {
            m_category = category,
            m_items = Enumerable.Range(first[page], first[page + 1] - first[page]).Select(i =>
            {
                Button button = MakeButton("Item" + i, shop);
                Add<Image>(button.gameObject);
                ShopItem item = Add<ShopItem>(button.gameObject);
                item.m_cost = 10;
                item.m_boughtImage = new Sprite("fact " + i);
                item.m_unboughtImage = new Sprite("sample");
                item.m_scienceData = Add<ScienceData>(button.gameObject);
                Label("Text", button.gameObject);
                button.onClick.AddListener(item.Activate);
                return item;
            }).ToArray(),
        }).ToList();
        ShopItem item0 = inventory.m_group[0].m_items[0];
        ShopUnlock unlock = Add<ShopUnlock>(item0.gameObject);
        unlock.m_shopItem = item0;
        unlock.m_pref = "science0";
        item0.GetComponent<Button>().onClick.AddListener(unlock.Unlock);

        inventory.m_title = Label("Category", shop);
        Text page = Label("Page", shop);
        inventory.m_pageCount = Add<PageCount>(page.gameObject);
        inventory.m_pageCount.m_text = page;
        inventory.m_previousArrow = MakeButton("Previous", shop, () => inventory.NewPage(true)).gameObject;
        inventory.m_nextArrow = MakeButton("Next", shop, () => inventory.NewPage(false)).gameObject;
        inventory.m_startingX = -300;
        inventory.m_itemSpacingX = 150;
        inventory.m_itemSpacingY_1 = 100;
        inventory.m_itemSpacingY_2 = -100;
        Add<CurrencyCount>(Label("Coins", shop).gameObject);
        MakeButton("FreeCoins", shop, () => coinCheat.FreeCoins(100));
        Text warning = Label("Warning", shop, "Not enough soot");
        Add<Animator>(warning.gameObject);
        Add<WarningText>(warning.gameObject);
        ClickSound(MakeButton("Back", shop, Turn(shop, false), Turn(menu, true)));

        GameObject fact = Make("Fact", shop);
        Add<Canvas>(fact);
        SciencePiece piece = Add<SciencePiece>(fact);
        piece.m_title = Label("FactTitle", fact);
        piece.m_image = Add<Image>(Make("FactImage", fact));
        piece.m_description = Label("FactText", fact);
        GameObject scrollbar = Make("Scrollbar", fact);
        Add<Scrollbar>(scrollbar);
        Add<ScrollBarReset>(scrollbar);
        MakeButton("Close", fact, () => piece.TurnOn(false));
        inventory.m_group.SelectMany(g => g.m_items).ToList().ForEach(i => i.m_scienceData.m_display = piece);
    }
}
