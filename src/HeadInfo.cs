/*
 * One cell of the head picker. It works like the frame picker's cell with the roles swapped: the
 * icon comes from this cell's item ID and the frame comes from the player's current headFrame.
 * Clicking passes the ID to the owning UIChangeHead, or shows the localized "developing" message
 * when the ID is "none".
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadInfo : MonoBehaviour {
	public Image headIcon;
	public Image headFrame;

	string _itemID;
	UIChangeHead _changeHead;
    public Material UGUI_GARY;

	// Use this for initialization
	void Start () {
        
    }

    public void SetGrayColor()
    {
        GetComponent<Image>().material = UGUI_GARY;
		headIcon.material = UGUI_GARY;
		headFrame.material = UGUI_GARY;
    }

    public void InitHeadInfo(UIChangeHead changeHead, string id)
    {
        _changeHead = changeHead;
        _itemID = id;

        // An ID of "none" leaves both sprites unloaded and the frame object inactive here.
        if (_itemID != "none")
        {
            headFrame.gameObject.SetActive(true);
            headFrame.sprite = Resources.Load("UI/ugui/HeadFrame/" + Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.headFrame).icon, typeof(Sprite)) as Sprite;
            headIcon.sprite = Resources.Load("UI/ugui/HeadIcon/" + Singleton<DataManager>.Instance.itemDataList.GetData(_itemID).icon, typeof(Sprite)) as Sprite;
            // An ID that is not a key in the owner's headInfoDict makes the whole cell grey, while
            // clicks still reach the owner.
            if (!_changeHead.headInfoDict.ContainsKey(id))
            {
                SetGrayColor();
            }
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickHead()
    {
        if (_itemID != "none")
        {
            _changeHead.SetCurChooseHeadInfo(_itemID);
        }
        else {
            Singleton<UIMessageBox>.Instance.ShowMessageContent(EldaTec.Localization.Get("IDS_DES_DEVELOPING"), MB_TYPE.MB_SCALE_TEXT);
        }
	}
            
}
