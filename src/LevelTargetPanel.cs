/*
 * Shows a level's stage name, goal label and progress. InitWithLevel must come before
 * RefreshTarget, which reads the stored profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTargetPanel : MonoBehaviour {

    public Text levelNameText, levelTargetDesText, levelTargetText;

    private LevelProfile _pf;

    public void InitWithLevel(LevelProfile pf)
    {
        _pf = pf;
        levelNameText.text = "Stage " + pf.id;
        levelTargetDesText.text = pf.Desc();
        
        RefreshTarget(0);
    }

    public void RefreshTarget(int t)
    {
        // With t 3 and target 10 this shows "3/10" with the 3 colored.
        levelTargetText.text = "<color=#fadd07>" + t + "</color>/" + _pf.target;
    }
}
