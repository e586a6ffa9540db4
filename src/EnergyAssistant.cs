using UnityEngine;

public class EnergyAssistant {

    public static EnergyAssistant share = new EnergyAssistant();

    /// <summary>
    /// The saved energy, 5 on a fresh install.
    /// </summary>
    public int EnergyCount
    {
        get { return PlayerPrefs.GetInt("Energy", 5); }
    }

    /// <summary>
    /// A negative count spends energy.
    /// </summary>
    public void AddEnergy(int count)
    {
        PlayerPrefs.SetInt("Energy", EnergyCount + count);
    }
}
