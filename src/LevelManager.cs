using UnityEngine;

/// <summary>
/// Journey关卡管理 
/// </summary>
public class LevelManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the last instance to wake replaces it.
    /// </summary>
    public static LevelManager share;

    public LevelProfile currentLevel;

    /// <summary>
    /// The journey's levels, the scene's serialized data.
    /// </summary>
    public LevelProfile[] levels;

    void Awake()
    {
        share = this;
    }
}
