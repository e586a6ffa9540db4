/*
 * Global instance that loads a scene by name through SceneManager.LoadScene.
 */
using UnityEngine.SceneManagement;

public class GameSceneManager {

    public static GameSceneManager share = new GameSceneManager();

    public void Loading(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
