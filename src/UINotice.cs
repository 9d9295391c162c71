/*
 * Shows the server notice title and text from ServerManager; when s_needForceUpdate is 2 it
 * reveals a button that opens the update URL and quits, while closing continues to
 * UIWelcome.AutoLogin.
 */
using UnityEngine;
using EldaTec;
using UnityEngine.UI;

public class UINotice : MonoBehaviour {

	public Text Title;
	public Text NoticeContent;
	public UIWelcome welcome;
	public GameObject goolGe;

	// Use this for initialization
	void Start () {
		NoticeContent.text = ServerManager.serverNoticeContent;
		Title.text = ServerManager.serverNoticeTitle;
		if(ServerManager.s_needForceUpdate == 2) {
			goolGe.SetActive(true);
		}else {
		}
	}
	
	public void ClickCloseButton() {
		gameObject.SetActive(false);
		welcome.AutoLogin();
	}

	public void ClickGoolGeButton() {
		Application.OpenURL(ServerManager.s_forceUpdateUrl);
		Application.Quit();
	}
}
