/*
 * Switches between the head picker and the head-frame picker by toggling which one is active.
 * Closing asks playerSettingPanel to refresh the head before hiding this panel.
 */
using UnityEngine;

public class ChangeBtnClick : MonoBehaviour {
    public GameObject ChangeHead;
    public GameObject ChangeHeadFrame;

    public PlayerSettingPanel playerSettingPanel;

	public void ChangeHeadPanel () {
        ChangeHead.SetActive(true);
        ChangeHeadFrame.SetActive(false);
    }

    public void ChangeHeadFramePanel() {
        ChangeHeadFrame.SetActive(true);
        ChangeHead.SetActive(false);
    }

    public void OnCloseClick()
    {
        playerSettingPanel.ChangeHead();
        this.gameObject.SetActive(false);
    }
}
