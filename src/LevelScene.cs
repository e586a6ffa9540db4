/*
 * Opens the reward center when the static videoDialog flag is set, and grants a staged video
 * reward.
 */
using UnityEngine;

public class LevelScene : MonoBehaviour {

    public PanelManager panelMgr;
    public Animator rewardCenter;

    public static bool videoDialog = false;

    void Start () {
        if (GameManager.share.fromLevel == -1 &&
            GameManager.share.toLevel == -1 &&
            GameSDKManager.share.HasVideo() &&
            !RewardCore.share.isGetAllTodayReward())
        {
            Debug.Log("+++ Do not show video panel");
        }
    }
	
	void Update()
    {
        // Checked each frame and cleared before opening, so setting the flag once opens the panel
        // once.
        if (videoDialog)
        {
            videoDialog = false;
            panelMgr.OpenSubPanel(rewardCenter);
        }
    }

    void OnEnable()
    {
        Debug.Log("+++ LevelScene.Enable");
    }

    void OnDisable()
    {
    }

    public void VideoCallback_First()
    {
        // With the defaults sun 1 and fire 5, the first call clears sun and the next five count
        // fire down to 0. Later calls grant 500 coins and 5 cash.
        int sun = PlayerPrefs.GetInt("sun", 1);
        int fire = PlayerPrefs.GetInt("fire", 5);
        if (sun > 0)
        {
            PlayerPrefs.SetInt("sun", 0);
        }
        else if (fire > 1)
        {
            PlayerPrefs.SetInt("fire", fire - 1);
        }
        else if (fire > 0) {
            PlayerPrefs.SetInt("fire", fire - 1);
        }
        else
        {
            GlobalData.share.AddUserMoney(MoneyType.Coin, 500);
            GlobalData.share.AddUserMoney(MoneyType.Cash, 5);
        }
    }
}
