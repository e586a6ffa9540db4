using UnityEngine;

public class GlobalData {

    public static GlobalData share = new GlobalData();

    /// <summary>
    /// The saved journey level, 1 on a fresh install.
    /// </summary>
    public int GetCurrentJourneyLevel()
    {
        return PlayerPrefs.GetInt("JourneyLevel", 1);
    }

    /// <summary>
    /// Saved per currency under "Coin" or "Cash".
    /// </summary>
    public void AddUserMoney(MoneyType type, int count)
    {
        string key = type.ToString();
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + count);
    }
}
