/*
 * About menu. The first three items open the terms, privacy and ad-choices URLs from
 * ServerManager, the fourth replaces this panel with dataManagerPanel, and Close hides the panel.
 */
using UnityEngine;

public class UIAbout : MonoBehaviour {

    public GameObject dataManagerPanel;
    public GameObject item4;

	// Use this for initialization
	void Start () {
        // Item 4 is shown only when checkIsGDPREnforcedCountry returns true, and this is checked
        // once, at Start.
        item4.SetActive(CMPGDPRUtils.Instance.checkIsGDPREnforcedCountry());
	}

    public void OnClickItem1() {
        Application.OpenURL(ServerManager.termsServiceUrl);
    }

	public void OnClickItem2(){
        Application.OpenURL(ServerManager.privacyPolicyUrl);
	}

	public void OnClickItem3(){
        Application.OpenURL(ServerManager.adChoicesUrl);
	}

    public void OnClickItem4(){
        this.gameObject.SetActive(false);
        dataManagerPanel.gameObject.SetActive(true);
	}
    
	public void OnClickClose(){
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
