using UnityEngine;

/// <summary>
/// Runs the level in play in a game scene.
/// </summary>
public class GameController : MonoBehaviour {

    public static GameController share;

    public LevelTargetPanel levelTargetPanel;

    void Awake()
    {
        share = this;
    }

    /// <summary>
    /// Restarts the level in play in place.
    /// </summary>
    public void StartGame()
    {
        levelTargetPanel.InitWithLevel(GameManager.share.currentLevel);
    }

    public void WatchVedioStartGame()
    {
        StartGame();
    }
}
