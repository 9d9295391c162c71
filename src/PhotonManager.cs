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
    // Set when the connection drops during a match, until the match has it back.
    bool _isDroppedInGame;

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
        // A match left while the connection was down is over.
        _isDroppedInGame = _isDroppedInGame && GameMain.Instance != null;
        if (_isDroppedInGame)
        {
            if (PlayerData.Instance.isAIModel)
            {
                // A match against bots goes on without Photon.
                _isDroppedInGame = false;
                curPhotonState = EnumPhotonState.Game;
                GameMain.Instance.HideNetReconnected();
                return;
            }
            // Back into the match's room; OnJoinedRoom makes the player again.
            PhotonNetwork.JoinOrCreateRoom(PlayerData.Instance.roomName, new RoomOptions { MaxPlayers = (byte)PlayerData.Instance.roomPlayerCount }, TypedLobby.Default);
            return;
        }
        PhotonNetwork.JoinLobby();
    }

    void OnJoinedLobby()
    {
        curPhotonState = EnumPhotonState.Lobby;
    }

    void OnJoinedRoom()
    {
        curPhotonState = EnumPhotonState.Room;
        if (_isDroppedInGame && GameMain.Instance != null)
        {
            _isDroppedInGame = false;
            curPhotonState = EnumPhotonState.Game;
            GameMain.Instance.DroppedReConnect();
            GameMain.Instance.HideNetReconnected();
        }
    }

    void OnDisconnectedFromPhoton()
    {
        // During a match the network banner shows until the connection is back.
        if (curPhotonState == EnumPhotonState.Game && GameMain.Instance != null)
        {
            _isDroppedInGame = true;
            GameMain.Instance.ShowNetReconnected();
        }
        curPhotonState = EnumPhotonState.Disconnected;
        if (_isKeepConnected)
        {
            Connect();
        }
    }
}
