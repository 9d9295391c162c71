using UnityEngine;

/// <summary>
/// The Photon session for matches, kept over every scene. It connects with the player's app id and
/// region, joins the lobby, follows the rooms the game joins, and connects again after a
/// disconnect (a region change disconnects).
/// </summary>
public class PhotonManager : MonoBehaviour
{
    public static PhotonManager instance;

    const string k_gameVersion = "1.0";

    EnumPhotonState _curPhotonState = EnumPhotonState.Disconnected;
    // Set by the first Connect: from then on a dropped connection is made again.
    bool _isKeepConnected;

    public EnumPhotonState curPhotonState
    {
        get { return _curPhotonState; }
        set
        {
            if (_curPhotonState == value)
            {
                return;
            }
            Debug.Log("[PhotonManager] " + _curPhotonState + " -> " + value);
            _curPhotonState = value;
        }
    }

    void Awake()
    {
        instance = this;
        // Clients in a room follow the master client's PhotonNetwork.LoadLevel.
        PhotonNetwork.automaticallySyncScene = true;
    }

    public void Connect()
    {
        _isKeepConnected = true;
        // A new app id or region takes effect through PhotonNetwork.Disconnect, after which this runs again.
        if (PhotonNetwork.connected || PhotonNetwork.connecting)
        {
            return;
        }
        PhotonNetwork.PhotonServerSettings.AppID = PlayerData.Instance.photonAppId;
        if (PhotonNetwork.ConnectToRegion(GetCloudRegion(PlayerData.Instance.photonRegion), k_gameVersion))
        {
            curPhotonState = EnumPhotonState.Connecting;
        }
    }

    CloudRegionCode GetCloudRegion(EnumPhotonRegion region)
    {
        switch (region)
        {
            case EnumPhotonRegion.Us:
                return CloudRegionCode.us;
            case EnumPhotonRegion.Asia:
                return CloudRegionCode.asia;
            default:
                return CloudRegionCode.eu;
        }
    }

    void OnConnectedToMaster()
    {
        curPhotonState = EnumPhotonState.Master;
        PhotonNetwork.JoinLobby();
    }

    void OnJoinedLobby()
    {
        curPhotonState = EnumPhotonState.Lobby;
    }

    void OnJoinedRoom()
    {
        curPhotonState = EnumPhotonState.Room;
    }

    void OnDisconnectedFromPhoton()
    {
        curPhotonState = EnumPhotonState.Disconnected;
        if (_isKeepConnected)
        {
            Connect();
        }
    }
}
