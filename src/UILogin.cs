/*
 * Login panel that checks the account is an email and the password non-empty, shows localized
 * errors beside the fields, and hands a credentials table to U8SDKInterface.LoginCustom. OnEnable
 * prefills saved credentials or empties the fields, and each field's edit handler clears its
 * error. The two static checks are also used by the registration panel.
 */
using System.Collections;
using System.Collections.Generic;
using EvroLio.Utils;
using UnityEngine;
using UnityEngine.UI;
using EldaTec;
using LitJson;

public class UILogin : MonoBehaviour
{
    public InputField accountInput;
	public Text accountPlaceHolder;
    public Text accountError;
	
	public InputField passwordInput;
    public Text passwordPlaceHolder;
	public Text passwordError;

	public GameObject RegistPanel;
    
    private const int k_accountMin = 4;
    private const int k_accountMax = 30;

    void Awake()
    {

    }

	public void OnClosePanel()
	{
		AnalyticsWrapper.Instance.ClosePage("UILogin");
		AnalyticsWrapper.Instance.OpenPage("UIWelcome");
		this.gameObject.SetActive(false);
	}

	public void ToRegistPanel()
	{
		AnalyticsWrapper.Instance.ClosePage("UILogin");
		this.gameObject.SetActive(false);
		RegistPanel.SetActive(true);		
	}
	
	public void OnClickLoginButton()
    {
        // && stops at the first failure, so the password is only checked, and its error only
        // shown, once the account passes.
        if (IsValidAccount(accountInput, accountError) && IsValidPassword(passwordInput, passwordError))
        {
            Hashtable ht = new Hashtable();
            ht["username"] = accountInput.text;
            ht["password"] = passwordInput.text;
			ht["token"] = string.Empty;
			ht["loginMethod"] = U8SDKInterface.LoginMethod.Account_EvroLio_UI.ToString();
			ht["channel"] = U8SDKInterface.Instance.channelID;
			// isRegister 0 marks a login; the registration panel sends the same keys with 1 and no
			// token entry.
			ht["isRegister"] = 0;

			Dictionary<string, object> stringObjDict = new Dictionary<string, object>();
			stringObjDict.Add("way", 2);
			// Logs the login way through LogEventFirst before the request.
			AnalyticsWrapper.Instance.LogEventFirst("fLoginWay", stringObjDict);

            U8SDKInterface.Instance.LoginCustom(ht);
        }
    }

	/// <summary>
	/// Static so UIRegistAccount can reuse it; returns true only for text Utils.IsMail accepts,
	/// otherwise writes the error label and returns false.
	/// </summary>
	public static bool IsValidAccount(InputField accountInput, Text accountError)
	{		
		string strAccount = accountInput.text;
		if (Utils.IsMail(strAccount))
		{
			return true;		
		}else{
			accountError.text = Localization.Get("Please input email");
		}
		
		return false;
	}

	public static bool IsValidPassword(InputField passwordInput, Text passwordError)
	{				
		string strPassword = passwordInput.text;
		
		// Only null or empty text fails here; any other length passes.
		if(string.IsNullOrEmpty(strPassword))
		{
			passwordError.text = Localization.Get("At lease 6 characters");
			return false;
		}
		
		return true;
	}

	public void OnEditAccount()
	{
		accountError.text = string.Empty;
	}

	public void OnEditPassword()
	{
		passwordError.text = string.Empty;
	}
    
    public void OnEnable()
    {
		AnalyticsWrapper.Instance.OpenPage("UILogin");
		// Prefills only when a login table exists and the saved username does not start with '#';
		// otherwise both fields are emptied.
		if(U8SDKInterface.Instance.htLogin != null && !U8SDKInterface.Instance.Username.StartsWith("#"))
		{
			accountInput.text = U8SDKInterface.Instance.Username;
			passwordInput.text = U8SDKInterface.Instance.Password;
		}else {
			accountInput.text = string.Empty;
			passwordInput.text = string.Empty;
		}
    }

    void TestHttp()
    {
    }

    public void TestHttpServerCallback(HttpCommand.NetResponse msg)
    {

    }

}
