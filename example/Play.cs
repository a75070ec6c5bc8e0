// The host's part of the engine: starts the game, runs frames, taps buttons and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Play
{
    /// <summary>Registers the scenes, sets the saves file, runs as Android and loads the Menu.</summary>
    public static void Start(string saves)
    {
        if (SceneManager.sceneCountInBuildSettings == 0)
        {
            Engine.AddScene("Menu", Scenes.Menu);
            Engine.AddScene("Game", Scenes.Game);
        }
        Engine.SetSaves(saves);
        Application.platform = RuntimePlatform.Android;
        Engine.Reset("Menu");
        Engine.Frame();
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>What sits under a disabled Canvas is not on screen.</summary>
    static bool OnScreen(GameObject go) =>
        go.activeInHierarchy && (go.GetComponent<Canvas>() is not Canvas c || c.enabled) && (go.transform.parent == null || OnScreen(go.transform.parent.gameObject));

    public static GameObject Find(string name) =>
        Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name && OnScreen(g));

    /// <summary>Taps the button of the object of that name that is on screen, then runs a frame.</summary>
    public static string Click(string name)
    {
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name && OnScreen(b.gameObject));
        if (button == null || !button.interactable || !button.enabled)
        {
            return button == null ? $"no button {name} on screen" : $"{name} can't be tapped";
        }
        string said = "tapped " + name;
        try
        {
            button.onClick.Invoke();
        }
        catch (Exception e)
        {
            // As Unity's console logs it; the game goes on.
            said += $" ({e.GetType().Name}: {e.Message})";
        }
        Engine.Frame();
        return said;
    }

    public static string Show()
    {
        var screen = new StringBuilder();
        foreach (Transform root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
        {
            Show(root, 0, screen);
        }
        AudioSource music = MusicManager.Instance.GetComponent<AudioSource>(), sounds = SoundManager.Instance.m_audio;
        screen.AppendLine($"song: {music.clip?.name}{(music.isPlaying ? "" : " (paused)")}; last sound: {sounds.lastOneShot?.name}");
        screen.Append($"music muted: {music.mute}; sounds muted: {sounds.mute}");
        return screen.ToString();
    }

    static void Show(Transform t, int depth, StringBuilder screen)
    {
        if (!t.gameObject.activeSelf || t.GetComponent<Canvas>() is Canvas c && !c.enabled)
        {
            return;
        }
        var parts = new List<string>();
        if (t.GetComponent<Text>() is Text text && text.enabled)
        {
            parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
        }
        if (t.GetComponent<Image>() is Image image && image.enabled)
        {
            parts.Add($"image {image.sprite?.name} fill {image.fillAmount:0.00}");
        }
        if (t.GetComponent<SpriteRenderer>() is SpriteRenderer sprite && sprite.enabled)
        {
            parts.Add($"sprite {sprite.sprite?.name} colour {sprite.color}");
        }
        if (t.GetComponent<ParticleSystem>() is ParticleSystem particles && particles.isPlaying)
        {
            parts.Add("particles");
        }
        if (t.GetComponent<Button>() is Button button)
        {
            parts.Add(button.interactable ? "button" : "button (can't be tapped)");
        }
        if (t.GetComponent<Animator>() is Animator animator && (animator.trueBools.Any() || animator.lastTrigger != null))
        {
            parts.Add(string.Join(" ", animator.trueBools.Prepend("animator").Append(animator.lastTrigger)).TrimEnd());
        }
        if (parts.Count > 0)
        {
            Vector2 at = t.localPosition;
            string where = at.x == 0 && at.y == 0 ? "" : " at " + at;
            screen.AppendLine($"{new string(' ', depth * 2)}{t.name}: {string.Join(", ", parts)}{where}");
        }
        foreach (Transform child in t)
        {
            Show(child, depth + 1, screen);
        }
    }
}
