// Stand-in for Unity's UI (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement): only the
// members these scripts call. There is no renderer and there are no engine scenes.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;

        // No renderer, so no size to take.
        public void SetNativeSize()
        {
        }
    }

    public class Button : Component
    {
        public bool interactable = true;

        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Loading a scene records its name as the active scene and prints it.
    /// </summary>
    public static class SceneManager
    {
        public static string activeScene;

        public static void LoadScene(string sceneName)
        {
            activeScene = sceneName;
            Console.WriteLine("Scene loaded: " + sceneName);
        }
    }
}
