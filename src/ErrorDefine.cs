/*
 * Pairs numeric error codes with localization keys so an error can be shown as localized text. The
 * list type seeds a fixed set of network and server errors in its constructor. The first read of
 * ErrorDefineMapping appends the rows loaded from JSON and builds a code-to-definition dictionary.
 * That dictionary is cached for every later read.
 */
using System.Collections;
using System.Collections.Generic;

[DataFromJson(typeof(ErrorDefineList), jsonPath = "Assets/Data/Raw/error.json", assetPath = "Assets/Data/ErrorDefineList.asset")]
[System.Serializable]
public class ErrorDefine
{
    public int    errorCode;
    public string ids;

    public ErrorDefine(int code,string ids)
    {
        this.errorCode = code;
        this.ids = ids;
    }

    /// <summary>
    /// Resolves the stored key through the localization table at call time, so the text follows
    /// whatever language is active then.
    /// </summary>
    public string ToLocalization()
    {
        return EldaTec.Localization.Get(ids);
    }
}

public class ErrorDefineList : AssetData<ErrorDefine>
{
    /// <summary>
    /// Built lazily by ErrorDefineMapping and null until its first read.
    /// </summary>
    private Dictionary<int, ErrorDefine> _mapping;
    /// <summary>
    /// Built-in definitions; they sit ahead of the table rows in this list, which gives them
    /// precedence when a code appears in both.
    /// </summary>
    private List<ErrorDefine> _errorDefineList;

    public ErrorDefineList() : base()
    {
        _errorDefineList = new List<ErrorDefine>();
        // Several codes share one key, so many different server failures show the same generic
        // message.
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.Error_Net_Code, "IDS_MESSAGE_GLOBAL_NETWORKERROR"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.Error_Net_TimeOut, "IDS_MESSAGE_GLOBAL_TIMEOUT"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_AccountAlreadyExist, "IDS_MESSAGE_GLOBAL_SERVER_NODE_ERROR"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_InvalidAccountName, "IDS_MESSAGE_GLOBAL_SERVER_NODE_ERROR"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_InvalidPassword, "IDS_MESSAGE_GLOBAL_FATALERROR"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_KickOff, "IDS_MESSAGE_KICKED_OFF"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_AccountNotExist, "IDS_MESSAGE_GLOBAL_SERVER_NODE_ERROR"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_WrongPassword, "IDS_MESSAGE_GLOBAL_SERVER_NODE_ERROR"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.unknown_error, "IDS_MESSAGE_GLOBAL_SERVER_UNKNOWN_ERROR"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_AccountAlreadyConnected, "IDS_MESSAGE_GLOBAL_SERVER_NODE_ERROR"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_InvalidSession, "IDS_MESSAGE_GLOBAL_SERVER_NODE_ERROR"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_ServerInstanceIsFull, "IDS_MESSAGE_GLOBAL_SERVER_NODE_BUSY"));
        _errorDefineList.Add(new ErrorDefine(NetMessageInfoDefine.S2C_Fail_NotAutheticated, "IDS_MESSAGE_GLOBAL_SERVER_NODE_ERROR"));
    }


    public List<ErrorDefine> errors
    {
        get
        {
            return dataList;
        }
    }

    public Dictionary<int, ErrorDefine> ErrorDefineMapping
    {
        get
        {
            // The merge and build run only on the first read; AddRange happens once, so rows added
            // to dataList afterwards never reach the mapping.
            if (_mapping == null)
            {
                _errorDefineList.AddRange(errors);
                _mapping = new Dictionary<int, ErrorDefine>();

                foreach (ErrorDefine errorDefine in _errorDefineList)
                {
                    // The first definition per code wins. If the JSON also lists Error_Net_Code
                    // with another key, the built-in entry is kept and the table row is skipped.
                    if (!_mapping.ContainsKey(errorDefine.errorCode))
                    {
                        _mapping.Add(errorDefine.errorCode, errorDefine);
                    }
                }
            }
            return _mapping;
        }
    }
    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }

    protected override object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;
        // Both casts are direct, so errorCode must be a boxed int and ids a string in the parsed
        // row.
        ErrorDefine data = new ErrorDefine((int)hashtable["errorCode"], (string)hashtable["ids"]);

        return data;
    }
}
