// A plain stand-in for the Unity engine, written from the scripts' calls: UI components, events
// and scene management.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(l => l());
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Engine.scenes.Count;

        public static Scene GetActiveScene() => new Scene { name = Engine.scenes[Engine.activeScene].name, buildIndex = Engine.activeScene };

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int index) => Engine.pendingScene = index;

        public static void LoadScene(string name)
        {
            int index = Engine.scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                // A missing scene only prints a console line here, where Unity logs an error.
                Console.WriteLine($"Scene '{name}' couldn't be loaded: it is not in the build.");
            }
            else
            {
                LoadScene(index);
            }
        }
    }
}
