using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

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

    protected static void Tap(params string[] names) => Array.ForEach(names, n => Assert.StartsWith("tapped", Play.Click(n)));

    protected static string Text(string name) => Play.Find(name)?.GetComponent<Text>().text;

    protected static T Get<T>(string name) => Play.Find(name).GetComponent<T>();

    protected static string LastSound => SoundManager.Instance.m_audio.lastOneShot?.name;

    public void Dispose() => File.Delete(saves);
}
