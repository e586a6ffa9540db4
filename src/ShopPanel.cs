using UnityEngine;

public class ShopPanel : MonoBehaviour {

    public static ShopPanel share;

    public GameObject[] tabs;

    void Awake()
    {
        share = this;
    }

    /// <summary>
    /// Shows tab index and hides the others.
    /// </summary>
    public void OpenPanel(int index)
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            tabs[i].SetActive(i == index);
        }
    }
}
