/*
 * Confirmation dialog that asks the server to clear the role. Restore shows a loading message and
 * sends an empty C2SClearRole request. The reply reaches this panel through MessageCenter, and its
 * handler stops the loading message, deletes all PlayerPrefs and exits the game. Close shows
 * AboutPanel and Cancel only hides the panel.
 */
using UnityEngine;
using ProtoCode;

public class DeletePanel : MonoBehaviour
{
    public GameObject AboutPanel;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        // The handler is registered in OnEnable and removed in OnDisable, so a reply that arrives
        // while the panel is hidden is not handled here.
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_ClearRole, CallBack_Protobuf_ClearRole);
    }

    void OnDisable()
    {
        if (Singleton<MessageCenter>.Instance != null) {
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_ClearRole, CallBack_Protobuf_ClearRole);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CloseBtnClick()
    {
        this.gameObject.SetActive(false);
        AboutPanel.SetActive(true);
    }

    public void CancelBtnClick()
    {
        this.gameObject.SetActive(false);
    }

    public void ReStoreBtnClick()
    {
		Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        C2SClearRole c2SClearRole = new C2SClearRole();
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_ClearRole, c2SClearRole);
    }

    private void CallBack_Protobuf_ClearRole(byte[] _msgData)
    {
		Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        PlayerPrefs.DeleteAll(); //幸存者移除本地存档
        Utils.ExitGame(); //退出游戏
    }
}
