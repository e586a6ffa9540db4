public class GameManager {

    public static GameManager share = new GameManager();

    public ControllerMode playMode;
    public SingleType singleModeType;
    public int sceneID;
    public SingleTargetType singleTargetType;
    public LevelProfile currentLevel;

    /// <summary>
    /// Both are -1 while no level change is under way.
    /// </summary>
    public int fromLevel = -1, toLevel = -1;
}
