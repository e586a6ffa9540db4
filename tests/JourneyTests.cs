/*
 * xUnit tests that drive the level-select scene through the stub engine, calling buttons, panels
 * and callbacks directly and running frames wherever an effect waits for game time. All tests
 * share static singletons, the PlayerPrefs file and the console, so parallel runs are disabled,
 * the constructor resets what earlier tests leave behind, and Dispose takes the scene out of the
 * frame loop.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs on a fresh level-select scene after its first frame, with saved journey level 3.
public class JourneyTests : IDisposable
{
    readonly StringWriter _log = new StringWriter();
    readonly LevelSelectScene _scene;

    public JourneyTests()
    {
        // Set before Build, so lines printed while the scene is built and run for its first frame
        // land in _log.
        Console.SetOut(_log);
        // With the file emptied, unset keys read their defaults: Energy 5, sun 1, fire 5, no coins
        // or cash.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("JourneyLevel", 3);
        SceneManager.activeScene = null;
        // GameController.Awake sets share and nothing here clears it, so a controller from an
        // earlier test would otherwise remain.
        GameController.share = null;
        _scene = LevelSelectScene.Build();
        PlayerLoop.RunFrame();
    }

    /// <summary>
    /// Destroy deactivates the root and drops its whole tree from GameObject.live, so later frames
    /// run none of its behaviours.
    /// </summary>
    public void Dispose() => UnityEngine.Object.Destroy(_scene.root);

    static void RunSecond()
    {
        // 61 frames: sixty additions of 1/60 in float can land just under 1, and the extra frame
        // lets a one-second tween end.
        for (int i = 0; i <= 60; i++)
            PlayerLoop.RunFrame();
    }

    LevelDetailPanel Open(int level)
    {
        // Calls Click directly, skipping the on-screen and interactable check that Program's Tap
        // makes.
        _scene.page._buttons[level - 1].Click();
        return _scene.OpenDetailPanel();
    }

    LevelTargetPanel TargetPanel()
    {
        // Under the active root, so New wakes the panel at once, before its Text fields are set.
        LevelTargetPanel panel = LevelSelectScene.New<LevelTargetPanel>("Target", _scene.root.transform);
        panel.levelNameText = LevelSelectScene.New<Text>("Name", panel.transform);
        panel.levelTargetDesText = LevelSelectScene.New<Text>("Desc", panel.transform);
        panel.levelTargetText = LevelSelectScene.New<Text>("Progress", panel.transform);
        return panel;
    }

    [Fact]
    public void LevelPageShowsSavedProgress()
    {
        LevelButton[] buttons = _scene.page._buttons;
        // Saved journey level 3: levels 1 and 2 show passed, 3 open, 4 and 5 locked; only the
        // first three can be tapped and show their number.
        Assert.Equal(new[] { "level_passed", "level_passed", "level_open", "level_lock", "level_lock" },
            buttons.Take(5).Select(b => b.GetComponent<Button>().image.sprite.name));
        Assert.Equal(new[] { true, true, true, false, false }, buttons.Take(5).Select(b => b.GetComponent<Button>().interactable));
        Assert.Equal(new[] { true, true, true, false, false }, buttons.Take(5).Select(b => b._levelText.gameObject.activeSelf));
        Assert.False(buttons[5].gameObject.activeSelf);

        // Page 2 starts at level (2 - 1) × 29 + 1 = 30, the 29 per page that JourneyPanel.Start
        // uses.
        _scene.page.Init(2, 1);
        Assert.Equal(30, buttons[0].level);
    }

    [Fact]
    public void TappingALevelOpensItsDetailPanel()
    {
        LevelDetailPanel panel = Open(2);
        Assert.Equal("阶段 2", panel.stageText.text);
        Assert.Equal(LevelManager.share.levels[1].Describe(), panel.introText.text);
        Assert.Equal("title_ARCADE", panel.titleImage.sprite.name);
        Assert.Equal("scene_ARCADE", panel.sceneImage.sprite.name);

        // THREE_POINT is past the five sprites and takes the last.
        JourneyPanel.share.LevelClickCallback(5);
        // The direct call adds a second clone after the first, and OpenDetailPanel returns the
        // last active one.
        Assert.Equal("title_FREE_THROW", _scene.OpenDetailPanel().titleImage.sprite.name);
    }

    [Fact]
    public void PlaySpendsEnergyThenLoadsTheModeScene()
    {
        LevelDetailPanel panel = Open(2);
        panel.Play();
        Assert.Equal(4, EnergyAssistant.share.EnergyCount);
        Assert.False(panel.playButton.interactable || panel.closeButton.interactable);
        Assert.Null(SceneManager.activeScene);

        RunSecond();
        Assert.Equal("S2", SceneManager.activeScene);
        GameManager gm = GameManager.share;
        Assert.Equal((ControllerMode.Single, SingleType.ARCADE, 2, SingleTargetType.Level, LevelManager.share.currentLevel),
            (gm.playMode, gm.singleModeType, gm.sceneID, gm.singleTargetType, gm.currentLevel));
        Assert.Equal(2, gm.currentLevel.id);
    }

    [Fact]
    public void PlayWithoutEnergyOpensTheShop()
    {
        // With no energy, Play spends nothing, loads no scene and opens the shop on its last tab,
        // index 4.
        PlayerPrefs.SetInt("Energy", 0);
        Open(3).Play();
        RunSecond();
        Assert.True(_scene.shop.gameObject.activeSelf);
        Assert.Equal(new[] { false, false, false, false, true }, _scene.shop.tabs.Select(t => t.activeSelf));
        Assert.Equal(0, EnergyAssistant.share.EnergyCount);
        Assert.Null(SceneManager.activeScene);
    }

    [Fact]
    public void WatchVideoPlayStartsWithoutSpendingEnergy()
    {
        Open(2).WatchVedioPlay();
        RunSecond();
        Assert.Equal(5, EnergyAssistant.share.EnergyCount);
        Assert.Equal("S2", SceneManager.activeScene);
    }

    [Fact]
    public void PlayInAGameSceneRestartsInPlace()
    {
        LevelTargetPanel target = TargetPanel();
        // A live GameController makes Play restart in place: the panel goes, no scene loads and
        // the target panel shows level 2.
        LevelSelectScene.New<GameController>("Game", _scene.root.transform).levelTargetPanel = target;
        GameManager.share.currentLevel = LevelManager.share.levels[1];

        Open(2).Play();
        RunSecond();
        Assert.Null(_scene.OpenDetailPanel());
        Assert.Null(SceneManager.activeScene);
        Assert.Equal("Stage 2", target.levelNameText.text);
        Assert.Equal("进球至少", target.levelTargetDesText.text);
        Assert.Equal("<color=#fadd07>0</color>/10", target.levelTargetText.text);
    }

    [Fact]
    public void CloseDestroysThePanelAndTellsTheListener()
    {
        LevelDetailPanel panel = Open(2);
        bool closed = false;
        panel.AddCloseListener(() => closed = true);
        panel.CloseDialog();
        Assert.True(closed);
        // The stub's Destroy detaches at once, so the parent is already null.
        Assert.Null(panel.transform.parent);
    }

    [Fact]
    public void ProgressIsSavedPerIdAndSharedByClones()
    {
        LevelProfile level = LevelManager.share.levels[0];
        LevelProfile clone = level.GetClone();
        // GetClone sets levelId to -1, so JourneyPanel's lookup by levelId never matches a clone.
        Assert.Equal(-1, clone.levelId);
        Assert.False(level.Finished || level.GetBonus);
        // Finished and GetBonus follow id, so a write through either object shows through the
        // other, while level 2 keeps its own.
        clone.Finished = true;
        level.GetBonus = true;
        Assert.True(level.Finished && clone.GetBonus);
        Assert.False(LevelManager.share.levels[1].Finished);
    }

    [Fact]
    public void TextsFollowTargetTypeAndMode()
    {
        LevelProfile p = new LevelProfile { targetType = LevelTargetType.ScoreExactly, target = 7, singleType = SingleType.FREE_THROW };
        Assert.Equal("达到准确的分数 <color=#c3ff55>7</color> 点 在罚球模式", p.Describe());
        Assert.Equal("具体分数", p.Desc());
        p.targetType = LevelTargetType.FailedShots;
        p.singleType = SingleType.NONE;
        Assert.Equal("失败不超过开枪 <color=#c3ff55>7</color> 时间", p.Describe());
        Assert.Equal("", p.Desc());
    }

    [Fact]
    public void TargetPanelShowsProgress()
    {
        LevelTargetPanel target = TargetPanel();
        target.InitWithLevel(LevelManager.share.levels[2]);
        target.RefreshTarget(3);
        Assert.Equal("<color=#fadd07>3</color>/4", target.levelTargetText.text);
    }

    [Fact]
    public void RewardRequestOpensTheRewardCenterOnce()
    {
        Assert.Contains("+++ Do not show video panel", _log.ToString());
        GameObject center = _scene.rewardCenter.gameObject;
        LevelScene.videoDialog = true;
        Assert.False(center.activeSelf);
        PlayerLoop.RunFrame();
        Assert.True(center.activeSelf);

        center.SetActive(false);
        PlayerLoop.RunFrame();
        Assert.False(center.activeSelf);
    }

    [Fact]
    public void VideoLadderGrantsMoneyOnTheSeventhCall()
    {
        // The sun and fire defaults give 1 + 5 = 6 steps; isGetAllTodayReward is true only once
        // both read 0.
        for (int i = 0; i < 6; i++)
        {
            Assert.False(RewardCore.share.isGetAllTodayReward());
            _scene.levelScene.VideoCallback_First();
        }
        Assert.True(RewardCore.share.isGetAllTodayReward());
        Assert.Equal(0, PlayerPrefs.GetInt("Coin", 0));
        // The seventh call, with both steps used up, adds 500 coins and 5 cash.
        _scene.levelScene.VideoCallback_First();
        Assert.Equal((500, 5), (PlayerPrefs.GetInt("Coin", 0), PlayerPrefs.GetInt("Cash", 0)));
    }
}
