/*
 * xUnit tests that play the game the way a player would and check what each scene shows
 * afterwards. They cover the menus, the level intro and countdown, the rules for pieces landing on
 * the ice caps, the catcher, losing, winning, power-ups, pausing and the menu music. Each test
 * taps buttons by name, lets game seconds pass, drops pieces at world x positions and moves the
 * pointer in screen pixels. It then asserts on text, sounds, songs, saved ints and component
 * fields.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests : Scene
{
    /// <summary>
    /// The tests use Cap(1) as the cap hit by drops at x -1.8 and Cap(2) as the cap hit by drops at
    /// x 0.
    /// </summary>
    static Icecap Cap(int i) => Get<Icecap>("Ice" + i);

    [Fact]
    public void LevelStartsWithPrologueGuideAndCountdown()
    {
        Tap("Play", "Level1");
        Play.Wait(0.1f);
        // At 0.1 s Skip is not on screen yet; it can be tapped only after 0.4 s more of typing.
        Assert.Equal("no button Skip on screen", Play.Click("Skip"));
        string prologue = ShowLine();
        Assert.Equal(Get<TypingSimulator>("Prologue").m_text[0], prologue);
        Play.Wait(0.4f);
        Tap("Skip");
        Assert.Equal(1, PlayerPrefs.GetInt("credits"));
        // Five taps through the guide and then Done start the countdown at 3 with a click. After
        // 3.1 s more the catcher is enabled and white, and the round clock reads 30.
        Tap("Tap", "Tap", "Tap", "Tap", "Tap", "Done");
        Assert.Equal("3", Text("Timer"));
        Assert.Equal("click", LastSound);
        Play.Wait(1);
        Assert.Equal("2", Text("Timer"));
        Play.Wait(2.1f);
        Assert.True(Get<BoxCollider2D>("Catcher").enabled);
        Assert.Equal(Color.white, Get<SpriteRenderer>("Catcher").color);
        Assert.Equal("30", Text("Time"));
        Assert.NotNull(Play.Find("Art1"));
        Assert.Equal("level song B", Song);
        // Guarding 25 s of the 30 s round leaves 5 on the clock, and by then particles exist and
        // the bell has played.
        Guard(25);
        Assert.NotEmpty(Object.FindObjectsOfType<Particulate>());
        Assert.Equal("5", Text("Time"));
        Assert.Equal("churchbell", LastSound);
    }

    [Fact]
    public void PiecesOnTheIceFollowTheRules()
    {
        Tap("Play", "Level1");
        Icecap ice = Cap(1);
        HealthBar bar = ice.m_healthbar;
        // As the asserts show, kind 1 adds one soot and drops the cap's red to 0.9, kind 2 on a
        // sooty cap takes health to 90 with a sizzle, and kind 0 clears the soot without restoring
        // health.
        Drop(1, -1.8f);
        Play.Wait(0.5f);
        Assert.Equal("1", bar.m_sootCountText.text);
        Assert.Equal(0.9f, ice.GetComponent<SpriteRenderer>().color.r, 3);
        Drop(2, -1.8f);
        Play.Wait(0.5f);
        Assert.Equal(0.9f, bar.m_healthBar.fillAmount, 3);
        Assert.Equal("sizzle", LastSound);
        Drop(0, -1.8f);
        Play.Wait(0.5f);
        Assert.Equal(0, ice.m_sootCount);
        Assert.Equal(90, bar.m_health);
        Drop(0, -1.8f);
        // With the soot cleared, a snow piece and a sun piece together bring health to 95, and
        // this sun counts as reflected and moves upward.
        GameObject sun = Drop(2, -1.8f);
        Play.Wait(0.5f);
        Assert.Equal(95, bar.m_health);
        Assert.Equal((2, 1), (GameManager.Instance.m_totalSunCount, GameManager.Instance.m_reflectedSunCount));
        Assert.True(sun.GetComponent<Rigidbody2D>().velocity.y > 0);
        // Three seconds later the bounced sun and the piece dropped at x 2.8 are both gone.
        GameObject miss = Drop(1, 2.8f);
        Play.Wait(3);
        Assert.True(sun == null && miss == null);

        HealthBar middle = Cap(2).m_healthbar;
        Enumerable.Range(0, 5).ToList().ForEach(i => Drop(1, 0));
        Play.Wait(0.5f);
        // Two suns on a cap holding five soot leave health at 40 and start the blink; eight snow
        // pieces then raise it to 55 and stop the blink.
        Drop(2, 0);
        Drop(2, 0);
        Play.Wait(0.5f);
        Assert.Equal(40, middle.m_health);
        Assert.Equal("Begin", middle.m_healthbarBlink.lastTrigger);
        Enumerable.Range(0, 8).ToList().ForEach(i => Drop(0, 0));
        Play.Wait(0.5f);
        Assert.Equal(55, middle.m_health);
        Assert.Equal("Stop", middle.m_healthbarBlink.lastTrigger);
    }

    [Fact]
    public void CatcherFollowsThePointerAboveItsFloor()
    {
        Load(1);
        // This piece is dropped before Begin, stays stuck, and counts as one soot on cap 2.
        GameObject stuck = Drop(1, 0);
        Play.Wait(0.5f);
        Begin();
        Transform catcher = Get<Transform>("Catcher");
        // Pixels map to world units as (px/540 - 1)·2.8125 and (py/960 - 1)·5. So the move to 810,
        // 768 puts the catcher at x 1.406, y -1.
        Engine.Press(540, 576);
        Engine.Frame();
        Engine.Move(810, 768);
        Play.Wait(0.1f);
        Assert.Equal(1.406f, catcher.position.x, 3);
        Assert.Equal(-1, catcher.position.y, 3);
        // Snow dropped at x 1.4 falls onto the catcher and is gone.
        GameObject snow = Drop(0, 1.4f, 0);
        Play.Wait(0.5f);
        Assert.True(snow == null);
        Engine.Move(540, 0);
        Play.Wait(0.1f);
        // Moving to pixel 0 stops the catcher at its floor, pixel 385, which is (385/1920·2 - 1)·5
        // ≈ -2.995.
        Assert.Equal((385f / 1920 * 2 - 1) * 5, catcher.position.y, 3);
        Assert.True(stuck != null);
        Assert.Equal(1, Cap(2).m_sootCount);
    }

    [Fact]
    public void LosingOffersRetryAndTheMenu()
    {
        Load(1);
        Begin();
        // Emptying one cap's health ends the round at once: the catcher is removed and the lost
        // song plays.
        Cap(1).m_healthbar.Damage(100);
        Assert.Null(Play.Find("Catcher"));
        Assert.Equal("lost song", Song);
        Tap("Retry");
        Assert.Equal("Level 1: Train.", ShowLine());
        Play.Wait(0.4f);
        Tap("Skip");
        // After Skip, 3.1 s covers the countdown, so this second loss happens in a running round.
        Play.Wait(3.1f);
        Cap(3).m_healthbar.Damage(100);
        Tap("MenuButton");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WinningScoresTheAlbedoAndRunsTheBonusRound()
    {
        Load(1);
        Begin();
        Guard(30);
        GameManager manager = GameManager.Instance;
        Assert.Equal("dingding", LastSound);
        Assert.Equal(1, PlayerPrefs.GetInt("level1"));
        string albedo = ShowLine();
        // The share is reflected over total suns rounded to two places, for example 14/20 gives
        // 0.7. The bonus is 20 s times the share, truncated, so 0.7 gives 14 s.
        float share = (float)Math.Round((float)manager.m_reflectedSunCount / manager.m_totalSunCount, 2);
        Assert.Equal($"YEAH!! You kept your cool!\nFinal albedo score: {manager.m_reflectedSunCount}/{manager.m_totalSunCount} = {share}", albedo);
        Play.Wait(0.4f);
        Tap("Skip");
        Assert.Equal("no button Skip on screen", Play.Click("Skip"));
        string bonusLine = ShowLine();
        int bonus = (int)(20 * share);
        Assert.True(bonus > 0);
        Assert.Equal($"BONUS ROUND: Collect soot samples.\nYou have {bonus} seconds.", bonusLine);
        Play.Wait(0.4f);
        Tap("Skip");
        Assert.Equal("soot song", Song);
        Guard(bonus);
        Assert.True(manager.m_sootCount > 0);
        Assert.Equal(manager.m_sootCount + "", Text("SootCount"));
        // The collected soot is shown and also saved as money.
        Assert.Equal(manager.m_sootCount, PlayerPrefs.GetInt("money"));
        Assert.StartsWith($"Great Job! Soot collected = {manager.m_sootCount}\n", ShowLine());
        Play.Wait(0.4f);
        Tap("Skip");
        // After a win on level 1 the lab and menu buttons appear; on the last level they do not.
        Assert.NotNull(Play.Find("Lab"));
        Assert.NotNull(Play.Find("MenuButton"));
        Tap("Next");
        Assert.Equal("Level 2: Ship.", ShowLine());
    }

    [Fact]
    public void LastLevelEndsWithTheEpilogueAndTheLab()
    {
        Load(6);
        Begin();
        // The last level runs 120 s here, and its bonus is 20 × albedo percentage × 4 seconds, so
        // 0.5 gives 40 s.
        Guard(120);
        EndTyping();
        EndTyping();
        int bonus = (int)(20 * GameManager.Instance.m_albedoPercentage * 4);
        Guard(bonus);
        EndTyping();
        Assert.Equal("Continue", Get<Button>("Next").GetComponentInChildren<Text>().text);
        Assert.Null(Play.Find("Lab"));
        Assert.Null(Play.Find("MenuButton"));
        Tap("Next");
        // One tap removes Next, leaving ToLab, which opens the lab on the Soot category.
        Assert.Equal("no button Next on screen", Play.Click("Next"));
        Tap("ToLab");
        Play.Wait(0.1f);
        Assert.Equal("Soot", Text("Category"));
    }

    [Fact]
    public void FirstStartOfLevelTwoGrantsTheScientist()
    {
        Load(2);
        EndTyping();
        // On a first start, level 2's guide has seven pages, ends on the scientist and saves the
        // grant. The scientist button stays locked until the 3.1 s countdown ends.
        Assert.Equal("7 of 7", Text("Count"));
        Assert.Equal("scientist", Get<Image>("Page7").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("scientist"));
        Assert.False(Get<Button>("ScientistButton").interactable);
        Assert.Null(Play.Find("VacuumButton"));
        Tap("Done");
        Play.Wait(3.1f);
        Assert.True(Get<Button>("ScientistButton").interactable);
    }

    [Fact]
    public void PowerUpsActForTheirTimeAndCoolDown()
    {
        // Saving all four keys as 1 grants the power-ups before the level loads.
        new[] { "scientist", "solarpanel", "vacuum", "blizzard" }.ToList().ForEach(k => PlayerPrefs.SetInt(k, 1));
        Load(1);
        Drop(1, -1.8f);
        Drop(1, -0.9f);
        Drop(1, 0.9f);
        Play.Wait(0.5f);
        Begin();
        Icecap[] caps = Object.FindObjectsOfType<Icecap>();
        // The soot pieces attached to a cap match the sum of the caps' soot counts.
        Assert.Equal(Object.FindObjectsOfType<Soot>().Count(s => s.m_icecap), caps.Sum(c => c.m_sootCount));
        Tap("ScientistButton", "SolarPanelButton");
        Icecap scientist = caps.Single(c => c.m_hasScientist), panel = caps.Single(c => c.m_hasPanel);
        Assert.NotSame(scientist, panel);
        Assert.True(scientist.m_scientist.activeSelf && panel.m_solarPanel.activeSelf);
        Assert.Equal("FadeIn", scientist.m_godRayRenderer.GetComponent<Animator>().lastTrigger);
        Assert.Equal("10", Get<CoolDown>("ScientistButton").m_countdownText.text);
        // Tapping the scientist starts a 10 s cooldown, during which its button can't be tapped.
        Assert.Equal("ScientistButton can't be tapped", Play.Click("ScientistButton"));

        Tap("VacuumButton");
        // The vacuum clears soot from every cap and whitens them all, removes the next soot that
        // lands, and ends within 3 s.
        Assert.True(caps.All(c => c.m_hasVacuum && c.m_sootCount == 0 && c.GetComponent<SpriteRenderer>().color.Equals(Color.white)));
        GameObject soot = Drop(1, -1.8f);
        Play.Wait(0.5f);
        Assert.True(soot == null);
        Guard(3);
        Assert.True(caps.All(c => !c.m_hasVacuum));

        Spawner spawner = Object.FindObjectOfType<Spawner>();
        // After Pause and then Blizzard the time scale reads 1. The blizzard sets the snow chance
        // to 1 and removes all sunlight, then falls back to 0.4 after 5.1 s.
        Tap("Pause", "BlizzardButton");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("FadeIn", Get<Animator>("Blizzard").lastTrigger);
        Assert.Equal(1, spawner.m_snowChance);
        Assert.Empty(Object.FindObjectsOfType<Sunlight>());
        Guard(5.1f);
        Assert.Equal(0.4f, spawner.m_snowChance);
        Assert.Equal("FadeOut", Get<Animator>("Blizzard").lastTrigger);
        // More than 10 s have now passed since the scientist tap, so its button is ready again and
        // the scientist is gone.
        Guard(6.5f);
        Assert.True(Get<Button>("ScientistButton").interactable);
        Assert.False(scientist.m_hasScientist || scientist.m_scientist.activeSelf);
        Assert.Equal("FadeOut", scientist.m_godRayRenderer.GetComponent<Animator>().lastTrigger);
    }

    [Fact]
    public void PauseFreezesTheRound()
    {
        Load(1);
        Begin();
        Guard(1);
        Transform piece = Drop(1, 1, 0).transform;
        Tap("Pause");
        string time = Text("Time");
        float y = piece.position.y;
        Vector3 catcher = Get<Transform>("Catcher").position;
        // The press inverts the pixel mapping, px = (x/2.8125 + 1)·540 and py = (y/5 + 1)·960.
        // This lands on the catcher before dragging it to x 1 at the piece's height.
        Engine.Press((catcher.x / 2.8125f + 1) * 540, (catcher.y / 5 + 1) * 960);
        Engine.Frame();
        Engine.Move((1 / 2.8125f + 1) * 540, (y / 5 + 1) * 960);
        Play.Wait(2);
        Assert.Equal(time, Text("Time"));
        Assert.True(piece != null && piece.position.y == y);
        Tap("Pause");
        Play.Wait(1.1f);
        Engine.Release();
        // Only after unpausing does the clock move and the dragged catcher take the piece.
        Assert.NotEqual(time, Text("Time"));
        Assert.True(piece == null);
    }

    [Fact]
    public void MenuMusicCarriesIntoTheGame()
    {
        MusicManager music = MusicManager.Instance;
        Tap("Music", "Play", "Level1");
        Play.Wait(0.1f);
        // The menu's music manager survives the scene change as the only instance, keeps its mute
        // and plays the level song.
        Assert.Same(music, MusicManager.Instance);
        Assert.Single(Object.FindObjectsOfType<MusicManager>());
        Assert.Equal("level song B", Song);
        Assert.True(music.GetComponent<AudioSource>().mute);
    }
}
