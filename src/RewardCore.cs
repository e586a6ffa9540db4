using UnityEngine;

public class RewardCore {

    public static RewardCore share = new RewardCore();

    /// <summary>
    /// True once LevelScene.VideoCallback_First has used up the "sun" and "fire" steps of its
    /// ladder, read with the same keys and defaults.
    /// </summary>
    public bool isGetAllTodayReward()
    {
        return PlayerPrefs.GetInt("sun", 1) == 0 && PlayerPrefs.GetInt("fire", 5) == 0;
    }
}
