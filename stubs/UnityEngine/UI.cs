// Stand-in for Unity's scenes, button and TextMeshPro text, which cannot be had here: only what the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // A scene asked for is loaded as the next frame begins.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // An unknown name throws here at the next frame; Unity only logs an error.
            Engine.nextScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.sceneName };
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new();

        public class ButtonClickedEvent : List<Action>
        {
            public void AddListener(Action call)
            {
                Add(call);
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}
