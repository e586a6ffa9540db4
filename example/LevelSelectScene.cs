// The level-select scene as its scene file would hold it, built from the project's classes and the
// stand-ins in stubs/. Art is blank placeholder sprites, named.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectScene
{
    public GameObject root;
    public JourneyPanel journey;
    public LevelPage page;
    public ShopPanel shop;
    public Animator rewardCenter;
    public LevelScene levelScene;

    // Builds the objects under an inactive root, then activates it, as loading a scene wakes them.
    public static LevelSelectScene Build()
    {
        LevelSelectScene s = new LevelSelectScene { root = new GameObject("Scene") };
        // Kept inactive while the tree is filled in: the stub's AddComponent wakes a behaviour at
        // once only on an active object, so every Awake here waits until all fields below are set.
        s.root.SetActive(false);

        Transform canvas = New<Transform>("Canvas", s.root.transform);
        canvas.gameObject.tag = "Canvas";
        s.journey = New<JourneyPanel>("Journey", canvas);
        s.page = New<LevelPage>("Page1", s.journey.transform);
        // One page only: JourneyPanel.Start calls Init(1, 5) on it for the five levels below, so
        // the sixth button stays hidden.
        s.journey.pages = new[] { s.page };
        Sprite open = Art("level_open"), passed = Art("level_passed"), locked = Art("level_lock");
        s.page._buttons = new LevelButton[6];
        for (int i = 0; i < 6; i++)
        {
            LevelButton button = Push("Level" + (i + 1), s.page.transform, "level_lock").gameObject.AddComponent<LevelButton>();
            button._levelText = New<Text>("Number", button.transform);
            button._openSprite = open;
            button._passSprite = passed;
            button._lockSprite = locked;
            s.page._buttons[i] = button;
        }

        LevelDetailPanel detail = New<LevelDetailPanel>("LevelDetailPanel", s.journey.transform);
        // An inactive template: LevelClickCallback shows an active clone of it, so the template's
        // own behaviours never wake and OpenDetailPanel passes over it.
        detail.gameObject.SetActive(false);
        detail.titleImage = New<Image>("Title", detail.transform);
        detail.sceneImage = New<Image>("SceneImage", detail.transform);
        // Casting 1 to 5 gives CHALLENGE through FREE_THROW in enum order, so THREE_POINT has no
        // sprite of its own.
        detail.titleSprite = Enumerable.Range(1, 5).Select(i => Art("title_" + (SingleType)i)).ToArray();
        detail.sceneSprite = Enumerable.Range(1, 5).Select(i => Art("scene_" + (SingleType)i)).ToArray();
        detail.stageText = New<Text>("Stage", detail.transform);
        detail.introText = New<Text>("Intro", detail.transform);
        detail.playButton = Push("Play", detail.transform, "button_play");
        // Kept in no field; Program finds this button with transform.Find("Video"), so the name
        // must stay.
        Push("Video", detail.transform, "button_video");
        detail.closeButton = Push("Close", detail.transform, "button_close");
        detail.energyBg = Picture("EnergyBar", detail.transform, "energy_bar").transform;
        detail.energyBg.localPosition = new Vector3(0, 2, 0);
        detail.energyTag = Picture("EnergyTag", detail.transform, "energy_tag").transform;
        detail.energyTag.gameObject.SetActive(false);
        s.journey.levelDetailPanel = detail;

        s.shop = Picture("Shop", canvas, "shop").gameObject.AddComponent<ShopPanel>();
        s.shop.gameObject.SetActive(false);
        s.shop.tabs = Enumerable.Range(0, 5).Select(i => Picture("Tab" + i, s.shop.transform, "shop_tab_" + i).gameObject).ToArray();
        // An Animator is a plain Component here with no Awake of its own; it stays hidden until
        // something shows it, such as PanelManager.OpenSubPanel.
        s.rewardCenter = Picture("RewardCenter", canvas, "reward_center").gameObject.AddComponent<Animator>();
        s.rewardCenter.gameObject.SetActive(false);

        New<LevelManager>("LevelManager", s.root.transform).levels = new[]
        {
            Level(1, SingleType.CHALLENGE, LevelTargetType.ScoreAtLeast, 30),
            Level(2, SingleType.ARCADE, LevelTargetType.GoalsAtLeast, 10),
            Level(3, SingleType.TIME_ATTACK, LevelTargetType.MaxCombos, 4),
            Level(4, SingleType.FREE_THROW, LevelTargetType.FailedShots, 3),
            Level(5, SingleType.THREE_POINT, LevelTargetType.Bonus_2P, 5),
        };

        s.levelScene = New<LevelScene>("LevelScene", s.root.transform);
        s.levelScene.panelMgr = s.levelScene.gameObject.AddComponent<PanelManager>();
        s.levelScene.rewardCenter = s.rewardCenter;

        // The AudioSource is added before activation, so GameSoundController.Awake finds it when
        // SetActive(true) runs.
        GameSoundController sound = New<GameSoundController>("Sound", s.root.transform);
        sound.gameObject.AddComponent<AudioSource>();
        sound.buttonClip = new AudioClip { name = "button" };
        sound.startClip = new AudioClip { name = "start" };

        // Wakes each behaviour on an active object, Awake then OnEnable, an object's own
        // components before its children's, in the order added; Start waits for the caller's first
        // PlayerLoop.RunFrame, after all of these.
        s.root.SetActive(true);
        return s;
    }

    // The detail panel open under the journey panel, or null.
    public LevelDetailPanel OpenDetailPanel() => journey.transform.Cast<Transform>()
        .Select(t => t.GetComponent<LevelDetailPanel>()).LastOrDefault(p => p != null && p.gameObject.activeInHierarchy);

    // A new object under parent with a T on it; for a Transform, the one every object has.
    public static T New<T>(string name, Transform parent) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        // Parented first, so under an inactive parent the AddComponent below does not wake the new
        // behaviour; a Transform is always found by GetComponent, since every object has one, and
        // nothing is added.
        go.transform.SetParent(parent);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static Image Picture(string name, Transform parent, string sprite)
    {
        Image image = New<Image>(name, parent);
        image.sprite = Art(sprite);
        return image;
    }

    static Button Push(string name, Transform parent, string sprite) => Picture(name, parent, sprite).gameObject.AddComponent<Button>();

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// Both ids get the number: JourneyPanel finds levels by levelId, which GetClone sets to -1,
    /// while the clone keeps id, under which progress is shared with the original.
    /// </summary>
    static LevelProfile Level(int id, SingleType mode, LevelTargetType type, int target) =>
        new LevelProfile { levelId = id, id = id, singleType = mode, targetType = type, target = target };
}
