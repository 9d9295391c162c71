/*
 * Runs the role-creation screen by filling the name field with a generated nickname and sending a
 * create-role request for a valid name. On the server's reply it stores the returned role in
 * player data and enters the game.
 */
using ProtoCode;
using UnityEngine;
using UnityEngine.UI;

public class UISelectRole : MonoBehaviour {

	public InputField playerName;
	public UIWelcome welcome;
	void Start()
	{
		RefreshNameOnClick();
        // The reply handler is removed in OnDestroy with the same command and method, so it does
        // not outlive this screen.
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_CreatRole, CreateRoleCallBack);
        AnalyticsWrapper.Instance.LogEventFirst("fInCreateRoleUI");
    }

    void OnDestroy()
	{
        Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_CreatRole, CreateRoleCallBack);
	}

	public void RefreshNameOnClick()
	{
        playerName.text = Singleton<DataManager>.Instance.nickNameDataList.GetNickName();
	}

	public void PlayOnClick()
	{
        AnalyticsWrapper.Instance.LogEventFirst("fInCreateRole");
        string name = playerName.text;
		// An invalid name sends nothing and shows no loading message.
		if (Utils.ValidateNewplayerName (name))
		{
            // This loading message stays up until CreateRoleCallBack stops it.
            Singleton<UIMessageBox>.Instance.ShowLoadingMessage();

            C2SCreatRole code = new C2SCreatRole();
            code.accountId = PlayerData.Instance.uid;
            code.nickName = name; 
			SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_CreatRole, code);
		}
	}

	void CreateRoleCallBack(byte[] msgData)
	{
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();

        S2CCreatRole s = SocketManager.ProtoBuf_Deserialize<S2CCreatRole>(msgData);

		PlayerData.Instance.role_mine = s.roleInfo;
		// The nickname is the one the server created, whatever the input field holds now.
		PlayerData.Instance.nickName = PlayerData.Instance.role_mine.nickName;
        PlayerData.Instance.vitality = PlayerData.Instance.role_mine.vatality;
        // Diamonds are set to zero rather than read from the reply.
        PlayerData.Instance.diamonds = 0;
        AnalyticsWrapper.Instance.LogEventFirst("fCreateRoleSucessful");
        // The game is entered only after player data holds the new role.
        welcome.EnterGame();
    }
}
