/*
 * Shows one journey level as a button. SetLevel stores the number and compares it with the
 * player's current journey level to pick a locked, open or passed look. It then registers the
 * button with JourneyPanel. A single click listener, set through AddClickListener, receives the
 * level number when Click runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{

    public int level;
    public Text _levelText;

    public Sprite _openSprite, _passSprite, _lockSprite;

    private Button _button;

    private System.Action<int> _clickListener;

    void Awake()
    {
        _button = this.gameObject.GetComponent<Button>();
    }

    /// <summary>
    /// LOCK disables the button and hides its number. UNLOCK and PASSED differ only in sprite, and
    /// any other value leaves the button unchanged.
    /// </summary>
    public void SetStatus(LevelStatus status)
    {
        switch (status)
        {
            case LevelStatus.LOCK:
                _button.image.sprite = _lockSprite;
                _button.interactable = false;
                _levelText.gameObject.SetActive(false);
                break;
            case LevelStatus.UNLOCK:
                _button.image.sprite = _openSprite;
                _button.interactable = true;
                _levelText.gameObject.SetActive(true);
                break;
            case LevelStatus.PASSED:
                _button.image.sprite = _passSprite;
                _button.interactable = true;
                _levelText.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    public void SetLevel(int l)
    {
        level = l;

        _levelText.text = level.ToString();

        int curLv = GlobalData.share.GetCurrentJourneyLevel();
        // With current level 5, levels 1 to 4 show as passed, 5 as open and 6 upward as locked.
        if (curLv > level)
            SetStatus(LevelStatus.PASSED);
        else if (curLv == level)
            SetStatus(LevelStatus.UNLOCK);
        else
            SetStatus(LevelStatus.LOCK);

        JourneyPanel.share.AddLevelButton(level, this);
    }

    public void AddClickListener(System.Action<int> listener)
    {
        // Replaces any earlier listener rather than adding another one.
        _clickListener = listener;
    }

    public void Click()
    {
        if (_clickListener != null)
            _clickListener.Invoke(level);
    }
}
