using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the example does, on fresh saves and a fixed seed.</summary>
public abstract class Scene : IDisposable
{
    protected readonly string saves = Path.GetTempFileName();
    protected readonly List<string> urls = new List<string>();

    protected Scene()
    {
        Globals.CurrentLevel = 0;
        Globals.FirstTime = true;
        Globals.FirstEpilogue = true;
        Globals.StartShop = 0;
        UnityEngine.Random.InitState(1);
        Engine.urlOpened = urls.Add;
        Play.Start(saves);
    }

    protected static void Tap(params string[] names) => Array.ForEach(names, n => Assert.Equal("tapped " + n, Play.Click(n)));

    protected static string Text(string name) => Play.Find(name)?.GetComponent<Text>().text;

    protected static T Get<T>(string name) => Play.Find(name).GetComponent<T>();

    protected static string LastSound => SoundManager.Instance.m_audio.lastOneShot?.name;

    /// <summary>Waits for a typing panel's line and shows it whole.</summary>
    protected static string ShowLine()
    {
        Play.Wait(0.6f);
        Tap("Tap");
        Play.Wait(0.1f);
        return Text("Line");
    }

    protected static void EndTyping()
    {
        ShowLine();
        Play.Wait(0.4f);
        Tap("Skip");
    }

    /// <summary>Opens a level from the Menu once the first game's guide has been seen.</summary>
    protected static void Load(int level)
    {
        PlayerPrefs.SetInt("credits", 1);
        Tap("Play", "UnlockAll", "Level" + level);
    }

    /// <summary>Ends the story and waits out the countdown.</summary>
    protected static void Begin()
    {
        EndTyping();
        Play.Wait(3.1f);
    }

    protected static GameObject Drop(int kind, float x, float y = -3.2f) =>
        Object.Instantiate(Object.FindObjectOfType<Spawner>().m_objects[kind], new Vector3(x, y, 0), Quaternion.identity);

    protected static string Song => MusicManager.Instance.GetComponent<AudioSource>().clip.name;

    /// <summary>Plays on, dragging the catcher each frame onto the lowest loose soot.</summary>
    protected static void Guard(float seconds)
    {
        Engine.Press(540, 576);
        Engine.Frame();
        for (int i = 0; i < Math.Round(seconds * 30); i++)
        {
            Soot soot = Object.FindObjectsOfType<Soot>().Where(s => s.m_icecap == null && !s.m_dead).OrderBy(s => s.transform.position.y).FirstOrDefault();
            if (soot != null)
            {
                Engine.Move((soot.transform.position.x / 2.8125f + 1) * 540, (soot.transform.position.y / 5 + 1) * 960);
            }
            Engine.Frame();
        }
        Engine.Release();
    }

    public void Dispose() => File.Delete(saves);
}
