// Stand-in for Photon PUN classic's PhotonNetwork (connection, rooms, level loads, network instantiate), kept to one client offline.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

public enum CloudRegionCode { eu, us, asia }

public class ServerSettings
{
    public string AppID = string.Empty;
}

public class RoomOptions
{
    public byte MaxPlayers;
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

/// <summary>A room holds only the local client.</summary>
public class Room
{
    public string name { get; private set; }
    public int PlayerCount { get { return 1; } }

    internal Room(string name)
    {
        this.name = name;
    }
}

/// <summary>Another client; with one client there never is one, so the type only appears in callback parameters.</summary>
public class PhotonPlayer
{
}

public static class PhotonNetwork
{
    // Busy: joining the lobby or a room, or leaving a room.
    enum State { Disconnected, Connecting, Master, Lobby, Room, Busy }

    static State s_state = State.Disconnected;
    static Room s_room;
    static int s_lastViewId;
    // Operations finish on the next frame, as replies from a server would; Disconnect drops those not yet run.
    static readonly List<KeyValuePair<int, Action>> s_pending = new List<KeyValuePair<int, Action>>();
    static int s_generation;
    static PhotonHandler s_handler;

    public static ServerSettings PhotonServerSettings = new ServerSettings();
    public static bool automaticallySyncScene;

    public static bool connecting { get { return s_state == State.Connecting; } }
    public static bool connected { get { return s_state != State.Disconnected && s_state != State.Connecting; } }
    public static bool connectedAndReady { get { return s_state == State.Master || s_state == State.Lobby || s_state == State.Room; } }
    public static bool inRoom { get { return s_room != null; } }
    public static Room room { get { return s_room; } }
    public static bool isMasterClient { get { return s_room != null; } }

    public static bool ConnectToRegion(CloudRegionCode region, string gameVersion)
    {
        if (s_state != State.Disconnected)
        {
            Debug.LogWarning("[Photon] ConnectToRegion: already connected or connecting");
            return false;
        }
        if (string.IsNullOrEmpty(PhotonServerSettings.AppID))
        {
            Debug.LogError("[Photon] ConnectToRegion: no AppID in PhotonServerSettings");
            return false;
        }
        s_state = State.Connecting;
        Debug.Log("[Photon] connecting to " + region + ", app " + PhotonServerSettings.AppID + ", version " + gameVersion);
        Later(() =>
        {
            s_state = State.Master;
            Send("OnConnectedToMaster");
        });
        return true;
    }

    public static bool JoinLobby()
    {
        if (s_state != State.Master)
        {
            Debug.LogError("[Photon] JoinLobby: not on the master server");
            return false;
        }
        s_state = State.Busy;
        Later(() =>
        {
            s_state = State.Lobby;
            Send("OnJoinedLobby");
        });
        return true;
    }

    public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (s_state != State.Master && s_state != State.Lobby)
        {
            Debug.LogError("[Photon] JoinOrCreateRoom: not ready on the master server");
            return false;
        }
        s_state = State.Busy;
        Later(() =>
        {
            // Nobody else is online, so the room holds only this client.
            s_room = new Room(roomName);
            s_state = State.Room;
            Debug.Log("[Photon] joined room " + roomName);
            Send("OnJoinedRoom");
        });
        return true;
    }

    public static bool LeaveRoom()
    {
        if (s_room == null)
        {
            Debug.LogWarning("[Photon] LeaveRoom: not in a room");
            return false;
        }
        s_room = null;
        s_state = State.Busy;
        Later(() =>
        {
            s_state = State.Master;
            Send("OnLeftRoom");
            Send("OnConnectedToMaster");
        });
        return true;
    }

    public static void Disconnect()
    {
        if (s_state == State.Disconnected)
        {
            return;
        }
        s_room = null;
        s_state = State.Disconnected;
        s_generation++;
        Debug.Log("[Photon] disconnect");
        Later(() => Send("OnDisconnectedFromPhoton"));
    }

    public static void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    public static int GetPing()
    {
        return 20;
    }

    /// <summary>Loads the prefab from Resources and makes a copy owned by this client.</summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("[Photon] Instantiate: no prefab in Resources at " + prefabName);
            return null;
        }
        // As PUN does, the prefab's views carry the new ids while it is copied, so the copy's Awake sees them.
        // The local player is player 1, whose view ids start at 1001.
        PhotonView[] views = prefab.GetComponentsInChildren<PhotonView>(true);
        foreach (PhotonView view in views)
        {
            view.viewID = 1000 + (++s_lastViewId);
        }
        GameObject go = Object.Instantiate(prefab, position, rotation);
        foreach (PhotonView view in views)
        {
            view.viewID = 0;
        }
        return go;
    }

    static void Later(Action op)
    {
        if (s_handler == null)
        {
            GameObject go = new GameObject("PhotonMono");
            Object.DontDestroyOnLoad(go);
            s_handler = go.AddComponent<PhotonHandler>();
        }
        s_pending.Add(new KeyValuePair<int, Action>(s_generation, op));
    }

    internal static void Dispatch()
    {
        List<KeyValuePair<int, Action>> due = new List<KeyValuePair<int, Action>>(s_pending);
        s_pending.Clear();
        foreach (KeyValuePair<int, Action> op in due)
        {
            if (op.Key == s_generation)
            {
                op.Value();
            }
        }
    }

    /// <summary>A PUN callback: sent to every active behaviour that defines the method, as Unity messages are.</summary>
    static void Send(string message)
    {
        foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
        {
            Engine.Call(mb, message, null);
        }
    }
}

/// <summary>Runs PUN's pending replies once a frame, as PUN's own hidden object does.</summary>
class PhotonHandler : MonoBehaviour
{
    void Update()
    {
        PhotonNetwork.Dispatch();
    }
}
