/*
 * One cell of the head-frame picker. InitHeadInfo keeps the owning UIChangeHeadFrame and an item
 * ID, then loads this frame's sprite together with the player's current head icon. Clicking passes
 * the ID to the owner as the current choice, or shows a localized "developing" message when the ID
 * is "none".
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadFrameInfo : MonoBehaviour
{
    public Image headIcon;
    public Image headFrame;

    string _itemID;
    UIChangeHeadFrame _changeHeadFrame;
    public Material UGUI_GARY;

    // Use this for initialization
    void Start()
    {

    }

    public void SetGrayColor()
    {
        // The cell's own Image, the icon and the frame all get the same grey material.
        GetComponent<Image>().material = UGUI_GARY;
        headIcon.material = UGUI_GARY;
        headFrame.material = UGUI_GARY;
    }

    public void InitHeadInfo(UIChangeHeadFrame changeHeadFrame, string id)
    {
        _changeHeadFrame = changeHeadFrame;
        _itemID = id;

        // For "none" no sprites are loaded and the frame object is not activated here.
        if (_itemID != "none") {
            headFrame.gameObject.SetActive(true);
            headFrame.sprite = Resources.Load("UI/ugui/HeadFrame/" + Singleton<DataManager>.Instance.itemDataList.GetData(id).icon, typeof(Sprite)) as Sprite;
            headIcon.sprite = Resources.Load("UI/ugui/HeadIcon/" + Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.headIcon).icon, typeof(Sprite)) as Sprite;
            // A frame whose ID is not a key in the owner's headInfoDict is drawn grey but can
            // still be clicked.
            if (!_changeHeadFrame.headInfoDict.ContainsKey(id))
            {
                SetGrayColor();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClickHead()
    {
        if (_itemID != "none")
        {
            _changeHeadFrame.SetCurChooseHeadInfo(_itemID);
        }
        else {
            Singleton<UIMessageBox>.Instance.ShowMessageContent(EldaTec.Localization.Get("IDS_DES_DEVELOPING"), MB_TYPE.MB_SCALE_TEXT);
        }
    }
}
