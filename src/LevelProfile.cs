/*
 * Serializable settings for one journey level: time and ball limits, goal type and amount, mode
 * and bonus odds. Completion and bonus-claimed flags live in PlayerPrefs keyed by id. They survive
 * between sessions and are shared by every profile with the same id. Describe builds the long
 * rich-text goal sentence with the mode appended, and Desc builds the short goal label.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelProfile {
    public static LevelProfile main;

    public int levelId; //just for searching

    /*===========Level个人配置===============*/
    public int id;//（关卡顺序）
    public int limitTime;//关卡时间长度
    public int limitBall;//关卡整体可使用的球
    public LevelTargetType targetType;
    public int target;
    public int bonusCount;//bonus上限
    public SingleType singleType = SingleType.NONE;
    /*==========================================*/


    /*===========单局配置===============*/
    public int[] bonusProb = new int[] { 20, 20, 20, 20, 20 };//每种Bonus的出现概率（目前有五种）
    public LevelBonusType bonusType = LevelBonusType.None;
    /*=================================*/

    public LevelProfile GetClone()
    {
        // MemberwiseClone is shallow, so the clone shares the bonusProb array with this profile.
        // Only the copy has levelId set to -1.
        LevelProfile profile = (LevelProfile)this.MemberwiseClone();
        profile.levelId = -1;
        return profile;
    }

    public bool Finished
    {
        get {
            // The key is built from id, not levelId, so id 7 reads "Level_7". A missing key yields
            // false. A stored string that is not a boolean makes bool.Parse throw.
            string levelStatus = PlayerPrefs.GetString("Level_" + id.ToString(), "false");
            return bool.Parse(levelStatus);
        }
        set {
            // Stored as "True" or "False", which bool.Parse reads back regardless of case.
            PlayerPrefs.SetString("Level_" + id.ToString(), value.ToString());
        }
    }

    public bool GetBonus
    {
        get
        {
            // Same scheme as Finished under a separate key prefix, so claiming the bonus and
            // finishing the level are tracked independently.
            string levelStatus = PlayerPrefs.GetString("Level_GetBonus_" + id.ToString(), "false");
            return bool.Parse(levelStatus);
        }
        set
        {
            PlayerPrefs.SetString("Level_GetBonus_" + id.ToString(), value.ToString());
        }
    }

    public string Describe()
    {
        string ds = string.Empty;
        // The target number is wrapped in a rich-text color tag, for Text components with rich
        // text enabled.
        string targetStr = " <color=#c3ff55>" + target.ToString() + "</color> ";
        switch (targetType)
        {
            case LevelTargetType.ScoreAtLeast:
                ds += "达到以上分数" + targetStr + "点";
                break;
            case LevelTargetType.ScoreExactly:
                ds += "达到准确的分数" + targetStr + "点";
                break;
            case LevelTargetType.GoalsAtLeast:
                ds += "进球至少" + targetStr + "时间";
                break;
            case LevelTargetType.ClearGoalsAtLeast:
                ds += "完美的拍摄至少" + targetStr + "时间";
                break;
            case LevelTargetType.HoopGoals:
                ds += "打篮板和目标" + targetStr + "时间";
                break;
            case LevelTargetType.MaxCombos:
                ds += "进球" + targetStr + "组合";
                break;
            case LevelTargetType.ClearCombos:
                ds += "完美的照片" + targetStr + "组合";
                break;
            case LevelTargetType.Bonus:
                ds +=  "与任何奖金影响得分" + targetStr + "时间";
                break;
            case LevelTargetType.Bonus_2P:
                ds +=  "进球2分奖金" + targetStr + "时间";
                break;
            case LevelTargetType.Bonus_4P:
                ds += "进球4分奖金" + targetStr + "时间";
                break;
            case LevelTargetType.Bonus_6P:
                ds += "进球6分奖金" + targetStr + "时间";
                break;
            case LevelTargetType.Bonus_Ball:
                ds += "进球的额外奖金" + targetStr + "时间";
                break;
            case LevelTargetType.Bonus_Time:
                ds += "进球的额外奖金" + targetStr + "times";
                break;
            case LevelTargetType.FailedShots:
                ds += "失败不超过开枪" + targetStr + "时间";
                break;
        }

        // A mode not listed here, such as NONE, adds nothing. A goal type not listed above leaves
        // only the mode phrase.
        switch (singleType)
        {
            case SingleType.CHALLENGE:
                ds += " 在挑战模式";
                break;
            case SingleType.ARCADE:
                ds += " 在街机模式";
                break;
            case SingleType.TIME_ATTACK:
                ds += " 在攻击模式";
                break;
            case SingleType.NOT_MISS:
                ds += "不要错过模式";
                break;
            case SingleType.FREE_THROW:
                ds += " 在罚球模式";
                break;
            case SingleType.THREE_POINT:
                ds += "在3点模式";
                break;
        }

        return ds;
    }

    public string Desc()
    {
        string ds = string.Empty;
        // Short label without the target number or mode. FailedShots has no case here and yields
        // an empty string.
        switch (targetType)
        {
            case LevelTargetType.ScoreAtLeast:
                ds += "分数至少";
                break;
            case LevelTargetType.ScoreExactly:
                ds += "具体分数";
                break;
            case LevelTargetType.GoalsAtLeast:
                ds += "进球至少";
                break;
            case LevelTargetType.ClearGoalsAtLeast:
                ds += "完美的拍摄至少";
                break;
            case LevelTargetType.HoopGoals:
                ds += "打篮板和目标";
                break;
            case LevelTargetType.MaxCombos:
                ds += "Score goals combos";
                break;
            case LevelTargetType.ClearCombos:
                ds += "完美的组合";
                break;
            case LevelTargetType.Bonus:
                ds += "收集任何奖金";
                break;
            case LevelTargetType.Bonus_2P:
                ds += "收集p + 2加值";
                break;
            case LevelTargetType.Bonus_4P:
                ds += "收集+ 4 p奖金";
                break;
            case LevelTargetType.Bonus_6P:
                ds += "收集+ 6 p奖金";
                break;
            case LevelTargetType.Bonus_Ball:
                ds += "收集球奖金";
                break;
            case LevelTargetType.Bonus_Time:
                ds += "收集一次奖金";
                break;
        }

        return ds;
    }
}
