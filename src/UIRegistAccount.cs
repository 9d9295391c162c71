/*
 * Registration panel that reuses UILogin's account and password checks, adds a retype match, and
 * sends the credentials as JSON inside a protobuf login message with isRegister 1. The response
 * callback closes the loading box, shows any server error code, or on success stores the account
 * id and logs in through UIWelcome with the same credentials. Disabling the panel clears all three
 * fields.
 */
using System.Collections;
using UnityEngine;
using EldaTec;
using UnityEngine.UI;

public class UIRegistAccount : MonoBehaviour {

    public InputField accountInput;
	public Text accountError;
	public Text accountPlaceHolder;
	
	public InputField passwordInput;
	public Text passwordPlaceHolder;
	public Text passwordError;

    public InputField retypeInput;
	public Text retypePlaceHolder;
	public Text retypeError;

	public GameObject LoginPanel;
	public UIWelcome uiWelcome;
    
    // account parameter
    public int accountMin;
    public int accountMax;
    public int passwordMinCount;
    public int passwordMaxCount;
       
    public void OnClickButtonRegister()
    {
        // Checks run left to right and stop at the first failure, so only one error shows at a
        // time.
        if (UILogin.IsValidAccount(accountInput, accountError) && UILogin.IsValidPassword(passwordInput, passwordError) && IsValidRetypePassword())
        {
            
            Hashtable ht = new Hashtable();
            ht["username"] = accountInput.text;
            ht["password"] = passwordInput.text;
			ht["loginMethod"] = U8SDKInterface.LoginMethod.Account_EvroLio_UI.ToString();
			ht["channel"] = U8SDKInterface.Instance.channelID;
			ht["isRegister"] = 1;

			ProtoCode.C2SLogin loginMsg = new ProtoCode.C2SLogin();
			// The hashtable is JSON-encoded and carried as the message's LoginInfo string.
			string packLoginInfo = EvroLio.Utils.FCJson.jsonEncode(ht);
			loginMsg.LoginInfo = packLoginInfo;

			AnalyticsWrapper.Instance.LogEventFirst("fRegisterAccount");

			// A loading box is shown before the request; the callback closes it.
			Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
			HttpManager.Instance.SendMessage(ProtocolCommand.protobuf_Login, loginMsg, CallBack_Protobuf_Register, false);
        }

     
    }
 

    bool IsValidRetypePassword()
    {
        // An exact string match; two empty fields never get here because the password check
        // rejects empty text first.
        if (retypeInput.text == passwordInput.text)
        {
            return true;
        }

        retypeError.text = Localization.Get("Retype password");
        return false;
    }

	public void CallBack_Protobuf_Register(HttpCommand.NetResponse msg)
	{
		Singleton<UIMessageBox>.Instance.StopLoadingMessage();
		// A failed request only closes the loading box, with no message shown.
		if(msg.Succeeded){
			ProtoCode.S2CLogin login = SocketManager.ProtoBuf_Deserialize<ProtoCode.S2CLogin> (msg.msgData);
			// Any errCode above zero is a server rejection, shown by its code.
			if(login.errCode > 0)
			{
				Singleton<UIMessageBox>.Instance.ShowErrorMessage(login.errCode, null);
			}else {
                PlayerData.Instance.uid = login.accountId;

				AnalyticsWrapper.Instance.LogEventFirst ("fRegisterAccountSucessful");
                // Hands the registered credentials to UIWelcome and logs in with them at once.
                uiWelcome.UpdateLoginInfo(accountInput.text, passwordInput.text, U8SDKInterface.LoginMethod.Account_EvroLio_UI);
                uiWelcome.OnClickLoginButton();
			}
		}
	}

    


    public void OnEnable()
    {
		AnalyticsWrapper.Instance.OpenPage("UIRegister");
    }

    public void OnDisable()
    {
        // Clearing here means any way of hiding the panel wipes the typed credentials.
        accountInput.text = string.Empty;
        passwordInput.text = string.Empty;
        retypeInput.text = string.Empty;

		AnalyticsWrapper.Instance.ClosePage("UIRegister");
    }

	/// <summary>
	/// Returns to the login panel, while CloseWindow only hides this one.
	/// </summary>
	public void OnClickToCloseWindow()
	{
		gameObject.SetActive(false);
		LoginPanel.SetActive(true);
	}

	public void CloseWindow()
	{
		gameObject.SetActive(false);
	}
    
}
