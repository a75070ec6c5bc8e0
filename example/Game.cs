// The Game scene, built in code as shared/SCENES.md lists it.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static SpriteRenderer Art(GameObject go, string sprite)
    {
        SpriteRenderer renderer = Add<SpriteRenderer>(go);
        renderer.sprite = new Sprite(sprite);
        return renderer;
    }

    static T Body<T>(string name, float x, float y, float width, float height, GameObject parent = null, bool active = true) where T : Component
    {
        GameObject go = Make(name, parent, active);
        go.transform.position = new Vector3(x, y, 0);
        Add<BoxCollider2D>(go).size = new Vector2(width, height);
        return Add<T>(go);
    }

    static ParticulateDestroyer Destroyer(ParticulateDestroyer destroyer, bool snow, bool soot, bool sun)
    {
        (destroyer.m_killSnow, destroyer.m_killSoot, destroyer.m_killSun) = (snow, soot, sun);
        return destroyer;
    }

    static GameObject Piece<T>(string name, float speed) where T : Particulate
    {
        GameObject prefab = Engine.Prefab(name);
        Art(prefab, name.ToLower());
        Add<BoxCollider2D>(prefab).size = new Vector2(0.3f, 0.3f);
        Add<Rigidbody2D>(prefab).gravityScale = 0;
        Add<T>(prefab).m_velocity = new Vector3(0, -speed, 0);
        return prefab;
    }

    /// <summary>A panel that types its lines; its end event runs the calls given.</summary>
    static TypingSimulator Typing(string name, string[] lines, params UnityAction[] atEnd)
    {
        GameObject panel = Make(name, null, false);
        TypingSimulator typing = Add<TypingSimulator>(panel);
        typing.m_uiText = Label("Line", panel);
        typing.m_skipButton = MakeButton("Skip", panel, typing.Skip).gameObject;
        typing.m_skipButton.SetActive(false);
        MakeButton("Tap", panel, typing.EndLine);
        (typing.m_delayTime, typing.m_newLineDelay, typing.m_delayRandomizer, typing.m_startDelay) = (0.03f, 0.3f, 0.01f, 0.5f);
        typing.m_text = lines;
        typing.m_endEvent = new UnityEvent();
        typing.m_endEvent.AddListener(Turn(panel, false));
        System.Array.ForEach(atEnd, typing.m_endEvent.AddListener);
        return typing;
    }

    public static void Game()
    {
        Common("level song A");
        PauseManager pause = Add<PauseManager>(Make("PauseManager"));
        SetShop setShop = Add<SetShop>(Make("SetShop"));
        Add<StoryManager>(Make("StoryManager")).m_levels = LevelData.m_levels
            .Select((level, i) => new LevelStory { m_infoText = $"Level {i + 1}: {level.m_title}." }).ToArray();
        GameManager manager = Add<GameManager>(Make("GameManager"));
        manager.m_sootTime = 20;
        manager.m_bellLimit = 5;
        manager.m_levelArt = Enumerable.Range(1, 6).Select(i => Art(Make("Art" + i, null, false), "level art " + i).gameObject).ToArray();

        Player player = Body<Player>("Catcher", 0, -2, 1.5f, 0.6f);
        player.m_minYPercentage = 20;
        player.m_activeColor = Color.white;
        player.m_deactiveColor = new Color(0.5f, 0.5f, 0.5f);
        player.m_snowCatcher = player.GetComponent<SpriteRenderer>().sprite = new Sprite("snow catcher");
        player.GetComponent<BoxCollider2D>().enabled = false;

        for (int i = 1; i <= 3; i++)
        {
            Icecap cap = Body<Icecap>("Ice" + i, -3.6f + 1.8f * i, -4, 1.4f, 0.6f);
            Art(cap.gameObject, "ice");
            (cap.m_sootMax, cap.m_maxHealth, cap.m_healthStep, cap.m_sootColoration) = (5, 100, 5, 0.1f);
            cap.m_scientist = Destroyer(Body<ParticulateDestroyer>("Scientist", cap.transform.position.x, -3.2f, 1.4f, 0.4f, cap.gameObject, false), false, true, false).gameObject;
            Art(cap.m_scientist, "scientist");
            cap.m_solarPanel = Destroyer(Body<ParticulateDestroyer>("Panel", cap.transform.position.x, -3.2f, 1.4f, 0.4f, cap.gameObject, false), false, false, true).gameObject;
            Art(cap.m_solarPanel, "solar panel");
            GameObject vacuum = Make("Vacuum", cap.gameObject, false);
            Art(vacuum, "vacuum");
            cap.m_vacuum = Add<Vacuum>(vacuum);
            cap.m_vacuum.m_iceberg = cap;
            Add<Animator>(vacuum).AddClip("Vacuum", 3, cap.m_vacuum.TurnOff);
            GameObject rays = Make("Rays", cap.gameObject);
            cap.m_godRayRenderer = Art(rays, "god rays");
            Add<Fade>(rays);
            GameObject health = Make("Health" + i);
            cap.m_healthbar = Add<HealthBar>(health);
            cap.m_healthbar.m_icecap = cap;
            cap.m_healthbar.m_healthBar = Add<Image>(health);
            cap.m_healthbar.m_healthBar.sprite = new Sprite("health");
            cap.m_healthbar.m_sootCountText = Label("Soot", health);
            cap.m_healthbar.m_healthbarBlink = Add<Animator>(health);
        }

        Spawner spawner = Add<Spawner>(Make("Spawner"));
        spawner.transform.position = new Vector3(0, 5.5f, 0);
        spawner.m_random = true;
        spawner.m_randomTimeRange = new Vector2(0.3f, 0.8f);
        spawner.m_XRange = new Vector2(-2.5f, 2.5f);
        GameObject snowflake = Piece<Snowflake>("Snowflake", 1.5f);
        snowflake.GetComponent<Snowflake>().m_sprites = new[] { new Sprite("snowflake 1"), new Sprite("snowflake 2"), new Sprite("snowflake 3") };
        GameObject soot = Piece<Soot>("Soot", 2);
        Add<ParticleSystem>(soot);
        soot.GetComponent<SpriteRenderer>().enabled = false;
        GameObject sunlight = Piece<Sunlight>("Sunlight", 3);
        Sunlight sun = sunlight.GetComponent<Sunlight>();
        (sun.m_speed, sun.m_bounceScale, sun.m_alphaColor) = (300, 0.5f, new Color(1, 1, 1, 0.5f));
        spawner.m_objects = new[] { snowflake, soot, sunlight };
        Destroyer(Body<ParticulateDestroyer>("Ground", 0, -6, 10, 1), true, true, true);
        Destroyer(Body<ParticulateDestroyer>("Sky", 0, 7, 30, 1), false, false, true);

        manager.m_timeDisplay = Label("Time");
        manager.m_timeAnimator = Add<Animator>(manager.m_timeDisplay.gameObject);
        manager.m_sootDisplay = Label("SootCount");
        GameObject pauseButton = MakeButton("Pause", null, pause.TogglePause).gameObject;
        manager.m_endOffers = new[]
        {
            new TurnOffer { m_object = manager.m_sootDisplay.gameObject, m_off = true },
            new TurnOffer { m_object = pauseButton, m_off = false },
        };
        Button[] powers = new[] { "ScientistButton", "VacuumButton", "SolarPanelButton", "BlizzardButton" }.Select((name, power) =>
        {
            Button button = MakeButton(name, null, () => manager.Powerup(power));
            button.interactable = false;
            CoolDown coolDown = Add<CoolDown>(button.gameObject);
            coolDown.m_coolDownTime = 10;
            coolDown.m_countdownText = Label("CountDown", button.gameObject);
            return button;
        }).ToArray();
        (manager.m_scientistButton, manager.m_vacuumButton, manager.m_solarPanelButton, manager.m_blizzardButton) = (powers[0], powers[1], powers[2], powers[3]);
        manager.m_blizzardPanel = Add<Fade>(Make("Blizzard"));

        GameStart gameStart = Add<GameStart>(Make("GameStart"));
        gameStart.m_timer = Label("Timer", gameStart.gameObject);
        gameStart.m_playerNet = player.GetComponent<BoxCollider2D>();
        done.onClick.AddListener(gameStart.BeginCountdown);
        gameStart.m_storyText = Typing("Story", new[] { "" }, gameStart.Begin);
        gameStart.m_story = gameStart.m_storyText.gameObject;
        gameStart.m_prologue = Typing("Prologue", new[] { "Soot is falling on the Arctic ice. Keep it white!" }, gameStart.Begin).gameObject;
        manager.m_endingText = Typing("Ending", new[] { "", "" }, manager.BeginSootCollection);
        manager.m_ending = manager.m_endingText.gameObject;

        GameObject win = Make("Win", null, false);
        manager.m_winScreen = win;
        manager.m_endingText1 = Typing("Ending1", new[] { "" }, Turn(win, true));
        manager.m_ending1 = manager.m_endingText1.gameObject;
        manager.m_nextLevelButton = Label("Text", MakeButton("Next", win, manager.SetNextLevel, Turn(win, false)).gameObject, "Next");
        manager.m_labButton = MakeButton("Lab", win, () => setShop.SetShopOpen(true), () => levelManager.EnterLevel("Menu")).gameObject;
        manager.m_menuButton = MakeButton("MenuButton", win, () => levelManager.EnterLevel("Menu")).gameObject;
        manager.m_loseScreen = Make("Lose", null, false);
        Label("Lost", manager.m_loseScreen, "The ice melted.");
        MakeButton("Retry", manager.m_loseScreen, levelManager.RestartLevel);
        MakeButton("MenuButton", manager.m_loseScreen, () => levelManager.EnterLevel("Menu"));
        manager.m_epilogue = Make("Epilogue", null, false);
        Label("Text", manager.m_epilogue, "The Arctic is safe for now. Take your soot to the lab to learn more.");
        MakeButton("ToLab", manager.m_epilogue, levelManager.NextLevel);
        manager.m_howToPlay = guide;
    }
}
