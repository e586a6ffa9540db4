/*
 * Fills a page of level buttons, activating one per level up to the button count and wiring each
 * click to JourneyPanel.
 */
using UnityEngine;

public class LevelPage : MonoBehaviour {

    public LevelButton[] _buttons;

    private int _pageId = 0;

	void Awake () {
        foreach (LevelButton button in _buttons)
        {
            button.gameObject.SetActive(false);
        }
	}
	
    public void Init(int id, int levelCount)
    {
        _pageId = id;
        int count = Mathf.Clamp(levelCount, 0, _buttons.Length);
        for (int i = 0; i < count; i++)
        {
            // Page 2 at index 0 gives (2-1)*29+0+1 = 30.
            int lvId = (_pageId - 1) * 29 + i + 1;
            _buttons[i].gameObject.SetActive(true);
            _buttons[i].SetLevel(lvId);

            _buttons[i].AddClickListener(JourneyPanel.share.LevelClickCallback);
        }
    }
}
