using UnityEngine;

public class PanelManager : MonoBehaviour {

    /// <summary>
    /// Opens the panel over the others.
    /// </summary>
    public void OpenSubPanel(Animator panel)
    {
        panel.gameObject.SetActive(true);
        panel.transform.SetAsLastSibling();
    }
}
