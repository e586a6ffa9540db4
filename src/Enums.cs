/// <summary>
/// Enumerations used across the scripts; LevelBonusType, ControllerMode and SingleTargetType have
/// one value each, and SingleType values 1 to 5 name the detail panel's sprites.
/// </summary>
public enum LevelStatus { LOCK, UNLOCK, PASSED }

public enum SingleType { NONE, CHALLENGE, ARCADE, TIME_ATTACK, NOT_MISS, FREE_THROW, THREE_POINT }

public enum LevelTargetType
{
    ScoreAtLeast, ScoreExactly, GoalsAtLeast, ClearGoalsAtLeast, HoopGoals, MaxCombos, ClearCombos,
    Bonus, Bonus_2P, Bonus_4P, Bonus_6P, Bonus_Ball, Bonus_Time, FailedShots
}

public enum LevelBonusType { None }

public enum ControllerMode { Single }

public enum SingleTargetType { Level }

public enum MoneyType { Coin, Cash }
