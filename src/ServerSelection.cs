/*
 * Lets the player pick a server region from a popup and asks the socket server to switch to it.
 * GetValue stores the choice in curRegion and sends the request. CallBack_ChangePhotonServer then
 * takes the returned app string, commits curRegion, saves it to PlayerPrefs and disconnects
 * Photon. Popup items follow serverList order, so an item's index is also its region's enum value.
 */
using ProtoBuf;
using ProtoCode;
using UnityEngine;
using EldaTec;

/// <summary>
/// Server selection.
/// </summary>
public class ServerSelection : MonoBehaviour
{
    public UILabel curServerName;
    public UIPopupList popList;
    public UISprite serverSpr;
    /// <summary>
    /// Region picked in GetValue and held until the change reply arrives; only then is it copied to
    /// PlayerData.
    /// </summary>
    EnumPhotonRegion curRegion;

    /// <summary>
    /// Order must match EnumPhotonRegion, because list positions are cast to and from that enum.
    /// </summary>
    string[] serverList = {
        "IDS_NAME_SEVER_EU",
        "IDS_NAME_SEVER_AMERICA",
        "IDS_NAME_SEVER_ASIA"        
    };

    private void Awake()
    {
        // Default sprite width; some languages override it, e.g. Vietnamese gives 306. Height is
        // always 50.
        int width = 284;
        string language = Utils.GetSystemLanguge();
        transform.localPosition = Vector3.zero;
        if (language == "Portuguese" || language == "Spanish")
        {
            width = 324;
        }
        else if (language == "Vietnamese")
        {
            width = 306;
        }
        else if (language == "Chinese" || language == "ChineseTraditional") {
            width = 120;
            transform.localPosition = new Vector3(-100, transform.localPosition.y, transform.localPosition.z);
        }
        else if (language == "Thai")
        {
            width = 264;
        }
        serverSpr.width = width;
        serverSpr.height = 50;
    }

    void Start()
    {
        popList.items.Clear();
        foreach (string str in serverList)
        {
            popList.items.Add(Localization.Get(str));
        }
        // Picks the label by the saved region's enum value; e.g. region 1 shows the second
        // localized name.
        curServerName.text = popList.items[(int)PlayerData.Instance.photonRegion];
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_ChangePhotonServer, CallBack_ChangePhotonServer);
    }

    void CallBack_ChangePhotonServer(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        S2CChangeServerID reply = SocketManager.ProtoBuf_Deserialize<S2CChangeServerID>(_msgData);
        PlayerData.Instance.photonAppId = reply.photonStr;
        PlayerData.Instance.photonRegion = curRegion;
        PlayerPrefs.SetInt("photonRegion", (int)PlayerData.Instance.photonRegion);          
        PhotonNetwork.Disconnect();
    }

    public void GetValue()
    {
        curRegion = (EnumPhotonRegion)GetIndex(popList.value);
        // Reselecting the current region sends nothing.
        if(curRegion == PlayerData.Instance.photonRegion)
        {
            return;
        }
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        C2SChangeServerID changeServer = new C2SChangeServerID();
        changeServer.serverID = (int)curRegion;
        changeServer.photonStr = PlayerData.Instance.photonAppId;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_ChangePhotonServer, changeServer);
    }

    /// <summary>
    /// Returns curItem's position in the popup, or the item count (3 here) when nothing matches.
    /// </summary>
    int GetIndex(string curItem)
    {
        int i = 0;
        foreach (string k in popList.items)
        {
            if (curItem == k)
            {
                return i;
            }
            i++;
        }
        return i;
    }


    void OnDestroy()
    {
        // Removal is skipped when no message center instance exists.
        if (Singleton<MessageCenter>.Instance != null)
        {
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_ChangePhotonServer, CallBack_ChangePhotonServer);
        }   
    }

    void Update()
    {

    }

}
