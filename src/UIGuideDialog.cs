/*
 * Dialog asking whether the player wants the guide. The new- and old-player buttons set
 * isShowGuide and swap the localized text; OK reports the choice through the callback from
 * InitCallback, then destroys the dialog.
 */
using UnityEngine;
using EldaTec;
using UnityEngine.UI;

public class UIGuideDialog : MonoBehaviour {

	private UIMessageBox.OnClickCallback _buttonClicked = null;
    public Text contentText;
	private bool isShowGuide = true;

	// Use this for initialization
	void Start () {
		contentText.text = Localization.Get("IDS_MESSAGE_GUIDE_11");
	}

	public void InitCallback(UIMessageBox.OnClickCallback callback)
	{
		_buttonClicked = callback;
	}

	public void OnClickNewPlayer()
	{
		isShowGuide = true;
		contentText.text = Localization.Get("IDS_MESSAGE_GUIDE_11");
	}

	public void OnClickOldPlayer()
	{
		isShowGuide = false;
		contentText.text = Localization.Get("IDS_MESSAGE_GUIDE_12");
	}

	public void OnClickOK()
	{
		if (_buttonClicked != null)
		{
			// ID_OK means show the guide, ID_CANCEL means skip it.
			_buttonClicked(isShowGuide ? ID_BUTTON.ID_OK : ID_BUTTON.ID_CANCEL);
		}
		Destroy(gameObject);
		_buttonClicked = null;
	}

}
