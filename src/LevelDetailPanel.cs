/*
 * Dialog that shows one level's stage number, goal text and mode artwork, then spends energy and
 * starts the level. Init fills the view from a LevelProfile and must run before StartGame, which
 * reads that profile. Starting either hands off to an existing GameController or writes the level
 * into GameManager and loads the mode's scene. Disabling the dialog destroys it, so every close or
 * start ends this instance.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelDetailPanel : MonoBehaviour {

    public Image titleImage;
    public Sprite[] titleSprite;
    public Image sceneImage;
    public Sprite[] sceneSprite;
    public Text stageText, introText;
    public Button playButton, closeButton;
    public Transform energyTag, energyBg;

    private GameObject _shop;

    private LevelProfile _profile;

    private System.Action _closeListener;

    void Awake()
    {
        _shop = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Shop").gameObject;
    }

    void OnEnable()
    {
        // Moving to the last sibling draws the dialog above the other children of its parent.
        this.transform.SetAsLastSibling();
    }

    void OnDisable()
    {
        // CloseDialog and StartGame deactivate the object, which ends up here, so a closed dialog
        // cannot be reopened.
        Destroy(this.gameObject);
    }

    void Start()
    {
        this.transform.localPosition = new Vector3(1, 1, -20);
        this.transform.localScale = Vector3.one;

        RectTransform rt = this.gameObject.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(4, 4);
    }

    public void Init(LevelProfile profile)
    {
        _profile = profile;
        stageText.text = "阶段 " + _profile.id;
        introText.text = _profile.Describe();
        // Mode values below 1 map to index 0 and values above 5 map to index 4, so both sprite
        // arrays need at least five entries.
        int idx = Mathf.Clamp((int)profile.singleType - 1, 0, 4);
        titleImage.sprite = titleSprite[idx];
        sceneImage.sprite = sceneSprite[idx];
        titleImage.SetNativeSize();
    }

    public void AddCloseListener(System.Action listener)
    {
        _closeListener = listener;
    }

    public void CloseDialog()
    {
        GameSoundController.share.PlayButton();
        gameObject.SetActive(false);
        if (_closeListener != null)
            _closeListener.Invoke();
    }

    public void Play()
    {
        GameSoundController.share.PlayStart();
        // With no energy the shop opens instead and nothing is spent.
        if (EnergyAssistant.share.EnergyCount == 0)
        {
            _shop.SetActive(true);
            ShopPanel.share.OpenPanel(4);
            return;
        }
        EnergyAssistant.share.AddEnergy(-1);

        // Disabling both buttons during the one-second tween prevents a second start, or a close
        // after energy was taken.
        playButton.interactable = false;
        closeButton.interactable = false;
        energyTag.gameObject.SetActive(true);

        energyTag.DOMove(energyBg.position, 1f).SetEase(Ease.OutCirc).SetAutoKill(true).OnComplete(() =>
        {
            StartGame();
        });
    }

    public void StartGame()
    {
        // When a GameController exists the game starts in place. Otherwise the mode's scene is
        // loaded by name, so a singleType of value 2 loads "S2".
        if (GameController.share != null)
        {
            gameObject.SetActive(false);
            GameController.share.StartGame();
        }
        else
        {
            GameManager.share.playMode = ControllerMode.Single;
            GameManager.share.singleModeType = _profile.singleType;
            GameManager.share.sceneID = (int)_profile.singleType;
            GameManager.share.singleTargetType = SingleTargetType.Level;
            GameManager.share.currentLevel = _profile;

            GameSceneManager.share.Loading("S" + GameManager.share.sceneID);
        }
    }

    public void WatchVedioPlay()
    {
        GameSoundController.share.PlayStart();
        if (EnergyAssistant.share.EnergyCount == 0)
        {
            _shop.SetActive(true);
            ShopPanel.share.OpenPanel(4);
            return;
        }

        // Unlike Play, this path does not deduct energy before the animation.
        playButton.interactable = false;
        closeButton.interactable = false;
        energyTag.gameObject.SetActive(true);

        energyTag.DOMove(energyBg.position, 1f).SetEase(Ease.OutCirc).SetAutoKill(true).OnComplete(() =>
        {
            WatchVedioStartGame();
        });
    }

    public void WatchVedioStartGame()
    {
        if (GameController.share != null)
        {
            gameObject.SetActive(false);
            GameController.share.WatchVedioStartGame();
        }
        else
        {
            GameManager.share.playMode = ControllerMode.Single;
            GameManager.share.singleModeType = _profile.singleType;
            GameManager.share.sceneID = (int)_profile.singleType;
            GameManager.share.singleTargetType = SingleTargetType.Level;
            GameManager.share.currentLevel = _profile;

            GameSceneManager.share.Loading("S" + GameManager.share.sceneID);
        }
    }
}
