using System;
using System.Collections.Generic;
using UnityEngine;

public class JourneyPanel : MonoBehaviour {

    public static JourneyPanel share;

    public LevelPage[] pages;
    public LevelDetailPanel levelDetailPanel;

    private Dictionary<int, LevelButton> _levelButtons = new Dictionary<int, LevelButton>();

    void Awake()
    {
        share = this;
    }

    void Start()
    {
        // Page i gets the journey levels left for it; Init clamps the count to its buttons.
        int levelCount = LevelManager.share.levels.Length;
        for (int i = 1; i <= pages.Length; i++)
        {
            pages[i - 1].Init(i, levelCount - (i - 1) * 29);
        }
    }

    public void AddLevelButton(int level, LevelButton button)
    {
        _levelButtons[level] = button;
    }

    /// <summary>
    /// Opens a fresh detail panel on a clone of the tapped journey level.
    /// </summary>
    public void LevelClickCallback(int level)
    {
        LevelProfile profile = Array.Find(LevelManager.share.levels, p => p.levelId == level).GetClone();
        LevelManager.share.currentLevel = profile;

        LevelDetailPanel panel = Instantiate(levelDetailPanel);
        panel.transform.SetParent(this.transform);
        panel.gameObject.SetActive(true);
        panel.Init(profile);
    }
}
